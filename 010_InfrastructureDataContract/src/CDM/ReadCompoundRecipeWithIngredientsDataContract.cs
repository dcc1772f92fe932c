/*
 * Names a compound recipe by unique id and carries pack search criteria, which add a stock-display
 * flag, a default cost base and a service date.
 */
namespace Infrastructure.DataContract.CDM
{
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.Runtime.Serialization;

    [DataContract]
    public class ReadCompoundRecipeWithIngredientsDataContract
    {
        [DataMember]
        public Guid UniqueId { get; set; }

        [DataMember]
        public ReadPackSearchResultByCriteriaDataContract PackCriteria { get; set; }
    }
}
