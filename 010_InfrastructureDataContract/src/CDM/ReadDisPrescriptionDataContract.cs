/*
 * Groups the codes used with a prescription: a codeset object, lists of string codes for routes,
 * administrable forms, treatment types, entities, dosage forms, establishment types, special
 * programs and professional types, and a compound flag.
 */
namespace Infrastructure.DataContract.CDM
{
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;
    using System.Runtime.Serialization;

    /// <summary>
    /// Each list is a reference that a sender can leave out, so the receiver may see null rather
    /// than an empty list. IsCompound is a bool and falls back to false when it is absent.
    /// </summary>
    [DataContract]
    public class ReadDisPrescriptionDataContract
    {
        /// <summary>0..*</summary>
        [DataMember]
        public ReadCodesetFromThirdPartyDataContract Codesets { get; set; }

        /// <summary>0..*</summary>
        [DataMember]
        public List<string> AdministrationRouteCodes { get; set; }

        /// <summary>0..*</summary>
        [DataMember]
        public List<string> AdministrableDrugFormCodes { get; set; }

        /// <summary>0..*</summary>
        [DataMember]
        public List<string> TreatmentTypeCodes { get; set; }

        /// <summary>0..*</summary>
        [DataMember]
        public List<string> EntityCodes { get; set; }

        /// <summary>0..*</summary>
        [DataMember]
        public List<string> DosageFormCodes { get; set; }

        /// <summary>0..*</summary>
        [DataMember]
        public List<string> EstablishmentTypeCodes { get; set; }

        /// <summary>0..*</summary>
        [DataMember]
        public List<string> SpecialProgramCodes { get; set; }

        /// <summary>0..*</summary>
        [DataMember]
        public List<string> ProfessionalTypeCodes { get; set; }

        /// <summary>1..1</summary>
        [DataMember]
        public bool IsCompound { get; set; }
    }
}
