using System.Runtime.Serialization;

using Pharmacy.DataContract.Patient;

namespace Pharmacy.DataContract.DIS
{
    //All requests needing a Patient structure as part of its content, should be derived from this class.

    [DataContract]
    public class DisPatientRequestDataContract : DisRequestDataContract
    {
        /// <summary>
        /// Every patient-scoped registry request inherits this patient and its ECID.
        /// </summary>
        [DataMember]
        public PatientDataContract Patient { get; set; }

        [DataMember]
        public string ECID { get; set; }
    }
}
