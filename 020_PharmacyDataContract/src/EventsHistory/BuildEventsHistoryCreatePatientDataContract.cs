namespace Pharmacy.DataContract.EventsHistory
{
    using System.Runtime.Serialization;
    using Infrastructure.DataContract.EventsHistory.Enum;
    using Pharmacy.DataContract.Patient;

    /// <summary>
    /// The BuildEventsHistoryCreatePatientDataContract.
    /// </summary>
    [DataContract]
    public class BuildEventsHistoryCreatePatientDataContract
    {
        /// <summary>
        /// Gets or sets the Patient.
        /// </summary>
        [DataMember]
        public PatientDataContract Patient { get; set; }

        /// <summary>
        /// Gets or sets the EventType.
        /// </summary>
        [DataMember]
        public EventType EventType { get; set; }
    }
}
