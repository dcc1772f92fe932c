/*
 * Holds the patient name used for a monograph. FirstName is optional with at most 50 characters,
 * and LastName must be 1 to 50 characters long.
 */
using System.Runtime.Serialization;
using Infrastructure.DataContract.Validator;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;

namespace Pharmacy.DataContract.Patient
{
    [DataContract]
    public class PatientMonographDataContract 
    {
        [DataMember]
        [NullStringLengthValidator(50)]
        public string FirstName { get; set; }
        [DataMember]
        [StringLengthValidator(1, 50)]
        public string LastName { get; set; }

    }
}
