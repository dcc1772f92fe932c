/*
 * One patient's row in a family coverage selection: patient, card and family card ids, plus the
 * person's name, birth date and gender.
 */
using Infrastructure.DataContract.Enum;
using System;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Patient
{
    [DataContract]
    public class UpdateFamilyCoverageSelectionDataContract
    {
        [DataMember]
        public Guid PatientUniqueId { get; set; }
        [DataMember]
        public Guid CardUniqueId { get; set; }
        [DataMember]
        public Guid FamilyPatientCardUniqueId { get; set; }
        [DataMember]
        public Guid PatientCardUniqueId { get; set; }
        /// <summary>
        /// Beneficiary and BirthDate are nullable, so a row can be sent without them; Gender is not
        /// nullable and always carries a value.
        /// </summary>
        [DataMember]
        public Beneficiary? Beneficiary { get; set; }                                         
        [DataMember]
        public String FirstName { get; set; }
        [DataMember]
        public String LastName { get; set; }

        [DataMember]
        public DateTime? BirthDate { get; set; }
        [DataMember]
        public PersonGender Gender { get; set; }
    }
}
