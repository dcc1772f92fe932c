using System.Runtime.Serialization;

using Pharmacy.DataContract.Patient;

namespace Pharmacy.DataContract.DIS
{
    /// <summary>
    /// The inherited Patient is the record kept, and PatientSubsumed is the one merged into it.
    /// </summary>
    [DataContract]
    public class DisPatientDuplicateDataContract : DisPatientRequestDataContract
    {
        /// <summary>
        /// Corresponding subsumed demographic data to common service DuplicateRecordJoinRequest
        /// </summary>
        [DataMember]
        public PatientDataContract PatientSubsumed { get; set; }
    }
}
