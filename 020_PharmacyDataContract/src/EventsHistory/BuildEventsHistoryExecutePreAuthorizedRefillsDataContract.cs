namespace Pharmacy.DataContract.EventsHistory
{
    using System;
    using System.Runtime.Serialization;
    using Infrastructure.DataContract.Common;

    /// <summary>
    /// Defines the <see cref="BuildEventsHistoryExecutePreAuthorizedRefillsDataContract" />.
    /// </summary>
    [DataContract]
    public class BuildEventsHistoryExecutePreAuthorizedRefillsDataContract
    {
        /// <summary>
        /// Gets or sets the patient unique identifier.
        /// </summary>
        [DataMember]
        public Guid PatientUniqueId { get; set; }

        /// <summary>
        /// Gets or sets the Pre-Authorized Refill Unique identifier.
        /// </summary>
        [DataMember]
        public Guid? PreAuthorizedRefillUniqueId { get; set; }

        /// <summary>
        /// Gets or sets the description of the pre-authorized refill.
        /// </summary>
        [DataMember]
        public StringDataContract RecurrenceDescription { get; set; }
    }
}
