/*
 * Request payload for adding a basic observation through the DIS: the base request fields plus the
 * patient and the observation to record.
 */
using System.Runtime.Serialization;
using Pharmacy.DataContract.Patient;

namespace Pharmacy.DataContract.DIS
{
    [DataContract]
    public class DisAddBasicObservationRequestDataContract : DisRequestDataContract
    {
        [DataMember]
        public PatientDataContract Patient { get; set; }

        [DataMember]
        public ObservationDataContract Observation { get; set; }
    }
}
