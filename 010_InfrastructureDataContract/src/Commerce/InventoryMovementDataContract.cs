/*
 * Describes one inventory movement as a serializable transaction record. The constructor tags it
 * with the movement transaction type. Each property is opted into DataContractSerializer by
 * [DataMember], labelled through InventoryMovementDataContractRes and, where marked, checked by
 * DataAnnotations with messages from ValidationRes. It holds no logic of its own, so callers fill
 * it in and run validation themselves.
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
    public class InventoryMovementDataContract : TransactionDataContract
    {
        /// <summary>
        /// DataContractSerializer creates instances without running constructors, so this
        /// TransactionType default applies only to objects built with new. A deserialized instance
        /// takes its value from the payload or the type default.
        /// </summary>
        public InventoryMovementDataContract()
        {
            TransactionType = TransactionType.Movement;
        }

        [WebApi]
        [DataMember]
        [Display(ResourceType = typeof(InventoryMovementDataContractRes), Name = "PackUniqueId")]
        public Guid? PackUniqueId { get; set; }

        /// <summary>
        /// IsRequired makes deserialization fail when the member is absent, and StringLength caps
        /// the text at 32 characters. A null value passes StringLength, so this attribute alone
        /// does not reject a null Reference.
        /// </summary>
        [WebApi]
        [DataMember(IsRequired = true)]
        [StringLength(32, ErrorMessageResourceType = typeof(ValidationRes),
            ErrorMessageResourceName = "Type_MaximumLength")]
        [Display(ResourceType = typeof(InventoryMovementDataContractRes), Name = "Reference")]
        public string Reference { get; set; }

        [WebApi]
        [DataMember(IsRequired = true)]
        [Required(ErrorMessageResourceType = typeof(ValidationRes), ErrorMessageResourceName = "Required")]
        [Display(ResourceType = typeof(InventoryMovementDataContractRes), Name = "MovementSignUniqueId")]
        public Guid MovementSignUniqueId { get; set; }

        [WebApi]
        [DataMember(IsRequired = true)]
        [Required(ErrorMessageResourceType = typeof(ValidationRes), ErrorMessageResourceName = "Required")]
        [Display(ResourceType = typeof(InventoryMovementDataContractRes), Name = "Quantity")]
        public decimal Quantity { get; set; }

        [WebApi]
        [DataMember(IsRequired = true)]
        [Required(ErrorMessageResourceType = typeof(ValidationRes), ErrorMessageResourceName = "Required")]
        [Display(ResourceType = typeof(InventoryMovementDataContractRes), Name = "IsReserved")]
        public bool IsReserved { get; set; }
        
        [WebApi]
        [DataMember(IsRequired = true)]
        [Required(ErrorMessageResourceType = typeof(ValidationRes), ErrorMessageResourceName = "Required")]
        [Display(ResourceType = typeof(InventoryMovementDataContractRes), Name = "PackSizeQuantity")]
        public decimal PackSizeQuantity { get; set; }

        /// <summary>
        /// The constructor does not set this, so it starts at the enum's zero value unless the
        /// sender or caller assigns one.
        /// </summary>
        [WebApi]
        [DataMember]
        [Display(ResourceType = typeof(InventoryMovementDataContractRes), Name = "PackSizeLevel")]
        public PackSizeLevel PackSizeLevel { get; set; }

        [WebApi]
        [DataMember]
        [Display(ResourceType = typeof(InventoryMovementDataContractRes), Name = "Source")]
        public InventorySource Source { get; set; }

        /// <summary>
        /// Nullable, so an absent number stays null instead of becoming zero.
        /// </summary>
        [WebApi]
        [DataMember]
        [Display(ResourceType = typeof(InventoryMovementDataContractRes), Name = "RxNumber")]
        public long? RxNumber { get; set; }

        [WebApi]
        [DataMember]
        [Display(ResourceType = typeof(InventoryMovementDataContractRes), Name = "TxNumber")]
        public long? TxNumber { get; set; }

        [WebApi]
        [DataMember]
        [Display(ResourceType = typeof(InventoryMovementDataContractRes), Name = "Comment")]
        public string Comment { get; set; }
    }
}
