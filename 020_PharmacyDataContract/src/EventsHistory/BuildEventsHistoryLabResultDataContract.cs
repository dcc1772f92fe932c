namespace Pharmacy.DataContract.EventsHistory
{
    using System;
    using System.Runtime.Serialization;
    using Pharmacy.DataContract.LabTest;

    /// <summary>
    /// Defines the <see cref="BuildEventsHistoryLabResultDataContract" />.
    /// </summary>
    [DataContract]
    public class BuildEventsHistoryLabResultDataContract
    {
        /// <summary>
        /// Gets or sets the PatientUniqueId.
        /// </summary>
        [DataMember]
        public Guid PatientUniqueId { get; set; }

        /// <summary>
        /// Gets or sets the LabResultBefore.
        /// </summary>
        [DataMember]
        public LabResultDataContract LabResultBefore { get; set; }

        /// <summary>
        /// Gets or sets the LabResultAfter.
        /// </summary>
        [DataMember]
        public LabResultDataContract LabResultAfter { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether IsExtract.
        /// </summary>
        [DataMember]
        public bool IsExtract { get; set; }
    }
}
