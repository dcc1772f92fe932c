/*
 * Ties a Sig to a product by the product's unique id, with a flag that marks it as the default.
 * Clone copies it, including a copy of the Sig.
 */
using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.Resources.CDM;
using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.CDM
{
    [DataContract]
    public class ProductSigDataContract : CdmDataContractBase, ICloneable
    {
        [DataMember]
        [Display(ResourceType = typeof(ProductSigDataContractRes), Name = "ProductUniqueId")]
        [RecordMeaningful]
        [StandardImportField(Aliases = new[] { "Product" }, AttributeNameForValue = new[] { "UniqueId" })]
        public Guid ProductUniqueId { get; set; }

        [DataMember]
        [Display(ResourceType = typeof(ProductSigDataContractRes), Name = "Sig")]
        public SigDataContract Sig { get; set; }

        [DataMember]
        [StandardImportField]
        [Display(ResourceType = typeof(ProductSigDataContractRes), Name = "Default")]
        public bool Default { get; set; }

        public object Clone()
        {
            var clone = new ProductSigDataContract();
            Clone(clone);

            clone.ProductUniqueId = ProductUniqueId;
            clone.Default = Default;
            // Sig goes through its own Clone while the other fields are assigned directly. A null
            // Sig stays null.
            clone.Sig = Sig == null ? null : Sig.Clone() as SigDataContract;

            return clone;
        }
    }
}
