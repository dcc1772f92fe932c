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
            // Unlike the other Clone methods in these contracts, this one never calls the base
            // Clone, so the copy keeps only ProductUniqueId and Category, and every base-class
            // field stays at its default.
            var copiedDataContract = new ProductCategoryDataContract
            {
                ProductUniqueId = this.ProductUniqueId,
                Category = this.Category
            };

            return copiedDataContract;
        }
    }
}
