/*
 * Request that carries one patient record and its EventsHistoryDateInfo on top of the fields of
 * TorsaTroBaseRequestDataContract.
 */
using Pharmacy.DataContract.Patient;
using Infrastructure.DataContract.EventsHistory;
using System.Runtime.Serialization;


namespace Pharmacy.DataContract.TorsaTro
{
    [DataContract]
    public class TorsaTroAddPatientEmarDataContract : TorsaTroBaseRequestDataContract
    {
        [DataMember]
        public PatientDataContract Patient { get; set; }

        [DataMember]
        public EventsHistoryDateInfo EventsHistoryDateInfo { get; set; }
    }
}
