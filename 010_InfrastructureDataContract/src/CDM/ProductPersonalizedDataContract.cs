/*
 * Data contract for personalized product data: the product's unique id, an on-hand quantity
 * indicator and a note of at most 4000 characters.
 */
using Infrastructure.DataContract.Attributes;
using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using Infrastructure.DataContract.Resources.CDM;

namespace Infrastructure.DataContract.CDM
{
    [DataContract]
    public class ProductPersonalizedDataContract : CdmDataContractBase, ICloneable
    {
        [DataMember]
        [StandardImportField(Aliases = new[] { "Product" }, AttributeNameForValue = new[] { "UniqueId" })]
        public Guid ProductUniqueId { get; set; }
        /// <summary>
        /// IsAnyQtyOnHand is an int here, whereas the search result contract declares a bool of the
        /// same name.
        /// </summary>
        [DataMember]
        [Display(ResourceType = typeof(ProductDataContractRes), Name = "IsAnyQtyOnHand")]
        public int IsAnyQtyOnHand { get; set; }
        [DataMember]
        [StandardImportField]
        [StringLength(4000, ErrorMessageResourceType = typeof(ProductDataContractRes), ErrorMessageResourceName = "NoteMaximumLength")]
        [Display(ResourceType = typeof(ProductDataContractRes), Name = "Note")]
        public string Note { get; set; }

        public object Clone()
        {
            ProductPersonalizedDataContract copy = new ProductPersonalizedDataContract();
            // The base helper runs first to copy identity, audit and a cloned hierarchy, then the
            // three fields of this type follow; Note is an immutable string, so it needs no deep
            // copy.
            Clone(copy);

            copy.ProductUniqueId = ProductUniqueId;
            copy.IsAnyQtyOnHand = IsAnyQtyOnHand;
            copy.Note = Note;

            return copy;
        }
    }
}
