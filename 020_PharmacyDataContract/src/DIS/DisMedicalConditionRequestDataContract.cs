/*
 * Request carrying one medical condition plus codesets for the condition and the person relation;
 * the patient and ECID come from DisPatientRequestDataContract.
 */
using System.Runtime.Serialization;

using Infrastructure.DataContract.CDM;
using Pharmacy.DataContract.Patient;
using MedicalConditionDataContract = Pharmacy.DataContract.Patient.MedicalConditionDataContract;

namespace Pharmacy.DataContract.DIS
{
    [DataContract]
    public class DisMedicalConditionRequestDataContract : DisPatientRequestDataContract
    {
        /// <summary>
        /// The using alias above binds this type to the Patient namespace version.
        /// </summary>
        [DataMember]
        public MedicalConditionDataContract MedicalCondition { get; set; }

        [DataMember]
        public CodesetDataContract MedicalConditionCodeset { get; set; }

        [DataMember]
        public CodesetDataContract PersonRelationCodeset { get; set; }
    }
}
