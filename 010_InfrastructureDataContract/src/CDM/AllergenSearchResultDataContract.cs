/*
 * Carries one row of an allergen search result: name, strength, form and product identifier text,
 * the kind of match in Type, and the LinkToAdvisorTherapeutic flag.
 */
using System;
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.CDM
{
    public class AllergenSearchResultDataContract : DataContractBase
    {
        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public string Strength { get; set; }

        [DataMember]
        public string Form { get; set; }

        [DataMember]
        public string ProductIdentifier { get; set; }

        [DataMember]
        public EnumAllergenSearchResultType Type { get; set; }

        [DataMember]
        public bool LinkToAdvisorTherapeutic { get; set; }
    }
}
