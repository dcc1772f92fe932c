using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.CDM
{
    /// <summary>
    /// Structure representing Products and their Ingredients
    /// </summary>
    [DataContract]
    public class ProductsIngredientsDataContract : CdmDataContractBase
    {
        /// <summary>
        /// Gets and sets the products ingredients dictionnary
        /// </summary>
        [DataMember]
        public Dictionary<Guid, List<Guid>> ProductsIngredients { get; set; }
    }
}
