/*
 * Carries the lookup tables for a prescription: a codeset list plus string-keyed dictionaries of
 * routes, drug forms, treatment types, entity codes, dosage forms, establishment types, special
 * programs and professional types. CodesetLookupDataContract is a separate pairing of a code and a
 * code system, built through a static factory.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using Infrastructure.DataContract.Enum;

namespace Infrastructure.DataContract.CDM
{
    [DataContract]
    public class CdmDisPrescriptionDataContract
    {
        [DataMember]
        public List<CodesetDataContract> Codesets { get; set; }

        /// <summary>
        /// Dictionary keys are unique, so each code maps to one item only, and with the default
        /// comparer lookups are case-sensitive.
        /// </summary>
        [DataMember]
        public Dictionary<string, ListItemDataContract> AdministrationRoutes { get; set; }

        [DataMember]
        public Dictionary<string, ListItemDataContract> AdministrableDrugForms { get; set; }

        [DataMember]
        public Dictionary<string, ListItemDataContract> TreatmentTypes { get; set; }

        [DataMember]
        public Dictionary<string, ListItemDataContract> EntityCodes { get; set; }

        [DataMember]
        public Dictionary<string, Common.StringDataContract> DosageForms { get; set; }

        [DataMember]
        public Dictionary<string, EstablishmentTypeDataContract> EstablishmentTypes { get; set; }

        [DataMember]
        public Dictionary<string, SpecialProgramDataContract> SpecialPrograms { get; set; }

        [DataMember]
        public Dictionary<string, ProfessionalTypeDataContract> ProfessionalTypes { get; set; }
    }


    [DataContract]
    public class CodesetLookupDataContract
    {
        [DataMember]
        public string Code { get; set; }

        [DataMember]
        public string CodeSystem { get; set; }

        /// <summary>
        /// Shortcut for an object initializer; neither argument is checked, so null values pass
        /// through.
        /// </summary>
        public static CodesetLookupDataContract Make( string code, string codeSystem)
        {
            return new CodesetLookupDataContract { Code = code, CodeSystem = codeSystem };
        }
    }
}
