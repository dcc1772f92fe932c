using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.Resources.CDM;
using Infrastructure.DataContract.Validator;
using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.CDM
{
    /// <summary>
    /// ProductCategory class
    /// </summary>
    [DataContract]
    public class ProductCategoryDataContract : CdmDataContractBase, ICloneable
    {
        /// <summary>
        /// Gets or sets the ProductUniqueId.
        /// </summary>
        /// <value>
        /// The ProductUniqueId.
        /// </value>
        [DataMember]
        [Display(ResourceType = typeof(ProductCategoryDataContractRes), Name = "ProductUniqueId")]
        [NonEmptyGuid(ErrorMessageResourceType = typeof(ProductCategoryDataContractRes), ErrorMessageResourceName = "ProductUniqueIdRequired")]
        [RecordMeaningful]
        public Guid ProductUniqueId { get; set; }

        /// <summary>
        /// Gets or sets the Category.
        /// </summary>
        /// <value>
        /// The Category.
        /// </value>
        [DataMember]
        [StandardImportField]
        [Display(ResourceType = typeof(ProductCategoryDataContractRes), Name = "Category")]
        [EnumValueExists]
        [RecordMeaningful]
        public Infrastructure.DataContract.Enum.ProductCategory Category { get; set; }

        /// <summary>
        /// Clones this instance.
        /// </summary>
        /// <returns>
        /// A Deep copy of the ProductCategoryDataContract.
        /// </returns>
        public object Clone()
        {
            // Like the other Clone methods in these contracts, the base Clone copies the
            // base-class fields along with ProductUniqueId and Category.
            var copiedDataContract = new ProductCategoryDataContract
            {
                ProductUniqueId = this.ProductUniqueId,
                Category = this.Category
            };
            base.Clone(copiedDataContract);

            return copiedDataContract;
        }
    }
}
