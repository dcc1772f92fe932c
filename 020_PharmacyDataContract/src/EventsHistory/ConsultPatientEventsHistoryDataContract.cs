namespace Pharmacy.DataContract.EventsHistory
{
    using System.Runtime.Serialization;
    using Pharmacy.DataContract.Patient;

    /// <summary>
    /// Defines the <see cref="ConsultPatientEventsHistoryDataContract" />.
    /// </summary>
    [DataContract]
    public class ConsultPatientEventsHistoryDataContract
    {
        /// <summary>
        /// Gets or sets the Patient.
        /// </summary>
        [DataMember]
        public PatientDataContract Patient { get; set; }
    }
}
