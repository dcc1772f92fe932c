/*
 * Input for the events history of a patient deletion, carrying only the patient.
 */
using System.Runtime.Serialization;
using Pharmacy.DataContract.Patient;

namespace Pharmacy.DataContract.EventsHistory
{
    [DataContract]
    public class BuildEventsHistoryDeletePatientDataContract
    {
        [DataMember]
        public PatientDataContract Patient { get; set; }
    }
}
