namespace Pharmacy.DataContract.EventsHistory
{
    using System;
    using System.Runtime.Serialization;
    using Pharmacy.DataContract.Patient;

    /// <summary>
    /// Defines the <see cref="BuildEventsHistoryPreAuthorizedRefillDataContract" />.
    /// </summary>
    [DataContract]
    public class BuildEventsHistoryPreAuthorizedRefillDataContract
    {
        /// <summary>
        /// Gets or sets the PatientUniqueId.
        /// </summary>
        [DataMember]
        public Guid? PatientUniqueId { get; set; }

        /// <summary>
        /// Gets or sets the PreAuthorizedRefillBefore.
        /// </summary>
        [DataMember]
        public PreAuthorizedRefillDataContract PreAuthorizedRefillBefore { get; set; }

        /// <summary>
        /// Gets or sets the PreAuthorizedRefillAfter.
        /// </summary>
        [DataMember]
        public PreAuthorizedRefillDataContract PreAuthorizedRefillAfter { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether IsExtract.
        /// </summary>
        [DataMember]
        public bool IsExtract { get; set; }
    }
}
