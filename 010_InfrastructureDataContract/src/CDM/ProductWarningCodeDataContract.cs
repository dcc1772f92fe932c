/*
 * Links a warning code to a product with an active flag and a priority. It exposes whether the
 * record sits at its own tenant level and whether it can be deleted, and Clone copies its
 * serialized fields.
 */
using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.Resources.CDM;
using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.CDM
{
    [DataContract]
    public class ProductWarningCodeDataContract : CdmDataContractBase, ICloneable
    {
        [DataMember]
        [Display(ResourceType = typeof(ProductWarningCodeDataContractRes), Name = "ProductUniqueId")]
        [RecordMeaningful]
        [StandardImportField(Aliases = new[] { "Product" }, AttributeNameForValue = new[] { "UniqueId" })]
        public Guid ProductUniqueId { get; set; }

        [DataMember]
        [StandardImportField]
        [Display(ResourceType = typeof(ProductWarningCodeDataContractRes), Name = "Active")]
        public bool Active { get; set; }

        [DataMember]
        [Display(ResourceType = typeof(ProductWarningCodeDataContractRes), Name = "WarningPriority")]
        public short WarningPriority { get; set; }

        /// <summary>
        /// Required, so validation fails when no warning code is attached.
        /// </summary>
        [DataMember]
        [Display(ResourceType = typeof(ProductWarningCodeDataContractRes), Name = "WarningCode")]
        [Required(ErrorMessageResourceType = typeof(ProductWarningCodeDataContractRes), ErrorMessageResourceName = "WarningCodeRequired")]
        [RecordMeaningful]
        public WarningCodeDataContract WarningCode { get; set; }

        /// <summary>
        /// True when the parent tenant id equals the tenant id. If HierarchyInformation is null,
        /// both sides are null and the comparison also gives true.
        /// </summary>
        public bool HasBeenCustomized => HierarchyInformation?.ParentTenantId == HierarchyInformation?.TenantId;

        /// <summary>
        /// Not a DataMember, so it is not serialized with the contract, and Clone does not copy it
        /// either.
        /// </summary>
        public bool CanBeDeleted { get; set; }

        public object Clone()
        {
            var clone = new ProductWarningCodeDataContract();
            Clone(clone);

            clone.ProductUniqueId = ProductUniqueId;
            clone.Active = Active;
            clone.WarningPriority = WarningPriority;
            // WarningCode is assigned directly rather than through a Clone call, unlike Sig and
            // Name in the other contracts.
            clone.WarningCode = WarningCode;

            return clone;
        }
    }
}
