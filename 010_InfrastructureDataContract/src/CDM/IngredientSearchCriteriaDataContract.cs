using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Search;
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.CDM
{
    /// <summary>
    /// Ingredient search criteria data contract
    /// </summary>
    [DataContract]
    public class IngredientSearchCriteriaDataContract : SearchCriteriaDataContract
    {
        /// <summary>
        /// Gets or sets the filter by ingredient type.
        /// </summary>
        /// <value>
        /// The filter by ingredient type.
        /// </value>
        [DataMember]
        public EnumIngredientType[] FilterByIngredientType { get; set; }
    }
}
