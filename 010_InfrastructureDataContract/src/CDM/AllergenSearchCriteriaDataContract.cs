/*
 * Carries the extra filters an allergen search adds to the shared search criteria: whether
 * products are limited to active ones, and which ingredient types to match.
 */
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Search;
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.CDM
{
    [DataContract]
    public class AllergenSearchCriteriaDataContract : SearchCriteriaDataContract
    {
        [DataMember]
        public bool FilterProductsByActive { get; set; }

        [DataMember]
        public EnumIngredientType[] FilterByIngredientType { get; set; }
    }
}
