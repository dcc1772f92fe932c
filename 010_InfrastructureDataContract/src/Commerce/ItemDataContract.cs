/*
 * Describes one line item of a commerce transaction, linked back by TransactionUniqueId, with pack
 * and product identifiers, quantities, costs, taxes and descriptive text. The constructor defaults
 * InventoryOperation to the string "Sale". Every property is a [DataMember] labelled through
 * ItemDataContractRes. DataAnnotations cap identifier and text lengths and require
 * PackSizeQuantity and Quantity. Five members lack the [WebApi] marker: the transaction link, the
 * two unit costs, the supplier id and the acquisition code.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using Infrastructure.DataContract.Commerce.Attributes;
using Infrastructure.DataContract.Commerce.Enum;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Resources.Commerce;

namespace Infrastructure.DataContract.Commerce
{
    [DataContract]
    public class ItemDataContract : CommerceDataContractBase
    {
        /// <summary>
        /// Only objects made with new get "Sale". DataContractSerializer does not run constructors,
        /// so a deserialized item holds null here unless the payload carries a value.
        /// </summary>
        public ItemDataContract()
        {
            InventoryOperation = "Sale";
        }

        /// <summary>
        /// Defaults to Guid.Empty until set, and carries no validation attribute.
        /// </summary>
        [DataMember]
        [Display(ResourceType = typeof(ItemDataContractRes), Name = "TransactionUniqueId")]
        public Guid TransactionUniqueId { get; set; }

        [WebApi]
        [DataMember]
        [Display(ResourceType = typeof(ItemDataContractRes), Name = "PackUniqueId")]
        public Guid? PackUniqueId { get; set; }
        
        /// <summary>
        /// Both identifiers are optional, but a supplied UPC may hold at most 14 characters and a
        /// supplied ProductIdentifier at most 20.
        /// </summary>
        [WebApi]
        [DataMember]
        [StringLength(14, ErrorMessageResourceType = typeof(ValidationRes),
            ErrorMessageResourceName = "Type_MaximumLength")]
        [Display(ResourceType = typeof(ItemDataContractRes), Name = "UPC")]
        public string UPC { get; set; }

        [WebApi]
        [DataMember]
        [StringLength(20, ErrorMessageResourceType = typeof(ValidationRes),
            ErrorMessageResourceName = "Type_MaximumLength")]
        [Display(ResourceType = typeof(ItemDataContractRes), Name = "ProductIdentifier")]
        public string ProductIdentifier { get; set; }

        [WebApi]
        [DataMember]
        [Display(ResourceType = typeof(ItemDataContractRes), Name = "CompoundLevel")]
        public byte CompoundLevel { get; set; }

        /// <summary>
        /// With IsRequired, deserialization fails if this member or Quantity is absent from the
        /// payload, while a present zero is accepted.
        /// </summary>
        [WebApi]
        [DataMember(IsRequired = true)]
        [Required(ErrorMessageResourceType = typeof(ValidationRes), ErrorMessageResourceName = "Required")]
        [Display(ResourceType = typeof(ItemDataContractRes), Name = "PackSizeQuantity")]
        public decimal PackSizeQuantity { get; set; }

        [WebApi]
        [DataMember(IsRequired = true)]
        [Required(ErrorMessageResourceType = typeof(ValidationRes), ErrorMessageResourceName = "Required")]
        [Display(ResourceType = typeof(ItemDataContractRes), Name = "Quantity")]
        public decimal Quantity { get; set; }

        [WebApi]
        [DataMember]
        [Display(ResourceType = typeof(ItemDataContractRes), Name = "PackSizeLevel")]
        public PackSizeLevel PackSizeLevel { get; set; }

        [WebApi]
        [DataMember]
        [Display(ResourceType = typeof(ItemDataContractRes), Name = "InventorySource")]
        public InventorySource InventorySource { get; set; }

        /// <summary>
        /// Nothing in this class computes any of the four cost values from another, so each one is
        /// assigned independently.
        /// </summary>
        [WebApi]
        [DataMember]
        [Display(ResourceType = typeof(ItemDataContractRes), Name = "AcquisitionCost")]
        public decimal AcquisitionCost { get; set; }

        [DataMember]
        [Display(ResourceType = typeof(ItemDataContractRes), Name = "UnitAcquisitionCost")]
        public decimal UnitAcquisitionCost { get; set; }

        [WebApi]
        [DataMember]
        [Display(ResourceType = typeof(ItemDataContractRes), Name = "SellingCost")]
        public decimal SellingCost { get; set; }

        [DataMember]
        [Display(ResourceType = typeof(ItemDataContractRes), Name = "UnitSellingCost")]
        public decimal UnitSellingCost { get; set; }

        [WebApi]
        [DataMember]
        [Display(ResourceType = typeof(ItemDataContractRes), Name = "GST")]
        public decimal GST { get; set; }

        [WebApi]
        [DataMember]
        [Display(ResourceType = typeof(ItemDataContractRes), Name = "PST")]
        public decimal PST { get; set; }

        /// <summary>
        /// Name has no length limit here, unlike Strength, Form and PackSize, which are each capped
        /// at 250 characters.
        /// </summary>
        [WebApi]
        [DataMember]
        [Display(ResourceType = typeof(ItemDataContractRes), Name = "Name")]
        public string Name { get; set; }

        [WebApi]
        [DataMember]
        [StringLength(250, ErrorMessageResourceType = typeof(ValidationRes),
            ErrorMessageResourceName = "Type_MaximumLength")]
        [Display(ResourceType = typeof(ItemDataContractRes), Name = "Strength")]
        public string Strength { get; set; }

        [WebApi]
        [DataMember]
        [StringLength(250, ErrorMessageResourceType = typeof(ValidationRes),
            ErrorMessageResourceName = "Type_MaximumLength")]
        [Display(ResourceType = typeof(ItemDataContractRes), Name = "Form")]
        public string Form { get; set; }

        [WebApi]
        [DataMember]
        [StringLength(250, ErrorMessageResourceType = typeof(ValidationRes),
            ErrorMessageResourceName = "Type_MaximumLength")]
        [Display(ResourceType = typeof(ItemDataContractRes), Name = "PackSize")]
        public string PackSize { get; set; }

        /// <summary>
        /// Free text set to "Sale" by the constructor. Its display label key is shared with
        /// InventoryOperationUniqueId below, so both show the same caption.
        /// </summary>
        [WebApi]
        [DataMember]
        [Display(ResourceType = typeof(ItemDataContractRes), Name = "InventoryOperation")]
        public string InventoryOperation { get; set; }

        /// <summary>
        /// Nullable, so an unknown on-hand quantity stays null rather than reading as zero.
        /// </summary>
        [WebApi]
        [DataMember]
        [Display(ResourceType = typeof(ItemDataContractRes), Name = "QuantityOnHand")]
        public decimal? QuantityOnHand { get; set; }

        /// <summary>
        /// Neither this nor AcquisitionCode has a constructor default, so both stay null until
        /// assigned.
        /// </summary>
        [DataMember]
        [Display(ResourceType = typeof(ItemDataContractRes), Name = "SupplierUniqueId")]
        public Guid? SupplierUniqueId { get; set; }

        [DataMember]
        [Display(ResourceType = typeof(ItemDataContractRes), Name = "AcquisitionCode")]
        public string AcquisitionCode { get; set; }

        /// <summary>
        /// Non-nullable, so it serializes as Guid.Empty when not assigned.
        /// </summary>
        [WebApi]
        [DataMember]
        [Display(ResourceType = typeof(ItemDataContractRes), Name = "InventoryOperation")]
        public Guid InventoryOperationUniqueId { get; set; }
        
        [WebApi]
        [DataMember]
        [Display(ResourceType = typeof(ItemDataContractRes), Name = "Comment")]
        public string Comment { get; set; }
    }
}
