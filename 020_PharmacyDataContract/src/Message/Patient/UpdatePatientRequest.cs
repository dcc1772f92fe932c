/*
 * Request wrapping a full patient contract; the object validator makes validation descend into the
 * patient's own validation rules.
 */
using System.Runtime.Serialization;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;

namespace Pharmacy.DataContract.Message.Patient
{
    [DataContract]
    public class UpdatePatientRequest
    {
        [DataMember]
        [ObjectValidator]
        public Pharmacy.DataContract.Patient.PatientDataContract Patient { get; set; }
    }
}
