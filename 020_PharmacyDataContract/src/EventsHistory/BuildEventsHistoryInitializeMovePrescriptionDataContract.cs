/*
 * Input for the events history that starts a prescription move, holding only the patient.
 */
using System.Runtime.Serialization;
using Pharmacy.DataContract.Patient;

namespace Pharmacy.DataContract.EventsHistory
{
    [DataContract]
    public class BuildEventsHistoryInitializeMovePrescriptionDataContract
    {
        [DataMember]
        public PatientDataContract Patient { get; set; }
    }
}
