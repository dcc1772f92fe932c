namespace Pharmacy.DataContract.EventsHistory
{
    using System;
    using System.Runtime.Serialization;
    using Pharmacy.DataContract.Transaction;

    /// <summary>
    /// Defines the <see cref="BuildEventsHistoryWorkOrderDataContract" />.
    /// </summary>
    [DataContract]
    public class BuildEventsHistoryWorkOrderDataContract
    {
        /// <summary>
        /// Gets or sets the PatientUniqueId.
        /// </summary>
        [DataMember]
        public Guid? PatientUniqueId { get; set; }

        /// <summary>
        /// Gets or sets the WorfkOrderBefore.
        /// </summary>
        [DataMember]
        public WorkOrderDataContract WorkOrderBefore { get; set; }

        /// <summary>
        /// Gets or sets the WorkOrderAfter.
        /// </summary>
        [DataMember]
        public WorkOrderDataContract WorkOrderAfter { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether IsExtract.
        /// </summary>
        [DataMember]
        public bool IsExtract { get; set; }
    }
}
