/*
 * Request payload for sending a patient's clinical problems through the DIS. Besides the patient,
 * the clinical problems and the allergen type detail, it carries nine codeset entries. Each is a
 * separate CodesetDataContract property, one per coded attribute, so each lookup travels with the
 * request as its own member rather than in a shared collection.
 */
using System.Runtime.Serialization;
using Infrastructure.DataContract.CDM;
using Pharmacy.DataContract.Patient;

namespace Pharmacy.DataContract.DIS
{

    [DataContract]
    public class DisClinicalProblemsRequestDataContract : DisRequestDataContract
    {
        [DataMember]
        public PatientDataContract Patient { get; set; }

        [DataMember]
        public ClinicalProblemsDataContract ClinicalProblems { get; set; }

        [DataMember]
        public AllergenTypeDetailDataContract AllergenTypeDetail { get; set; }

        /// <summary>
        /// Codeset entry for the allergen type, kept apart from the AllergenTypeDetail member
        /// above.
        /// </summary>
        [DataMember]
        public CodesetDataContract CodesetAllergenTypeDetail { get; set; }

        [DataMember]
        public CodesetDataContract CodesetReactionTo { get; set; }

        [DataMember]
        public CodesetDataContract CodesetAdministrationRoute { get; set; }

        [DataMember]
        public CodesetDataContract CodesetAdministrableMaterial { get; set; }

        [DataMember]
        public CodesetDataContract CodesetPersonRelation { get; set; }

        [DataMember]
        public CodesetDataContract CodesetSeverity { get; set; }

        [DataMember]
        public CodesetDataContract CodesetCertainty { get; set; }

        [DataMember]
        public CodesetDataContract CodesetReactionCode { get; set; }

        [DataMember]
        public CodesetDataContract CodesetUpdateReason { get; set; }
    }
}
