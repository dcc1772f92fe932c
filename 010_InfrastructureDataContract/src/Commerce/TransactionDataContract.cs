/*
 * Serializable base shape for commerce transactions, built on CommerceDataContractBase and
 * exposing its line items through IItemContainer. It carries the total, transaction type,
 * operation text, user, description, reversal link, creation and transaction dates, and conversion
 * flags. The constructor starts with an empty item list and Operation set to "Create". Date is a
 * backward-compatible alias stored in TransactionDate, so the two serialized members always hold
 * the same value.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using Infrastructure.DataContract.Commerce.Attributes;
using Infrastructure.DataContract.Commerce.Enum;
using Infrastructure.DataContract.Commerce.Interfaces;
using Infrastructure.DataContract.Resources.Commerce;

namespace Infrastructure.DataContract.Commerce
{
    [DataContract]
    public class TransactionDataContract : CommerceDataContractBase, IItemContainer
    {
        #region Constructors

        /// <summary>
        /// DataContractSerializer skips constructors, so a deserialized transaction sent without an
        /// Items element has Items null rather than empty.
        /// </summary>
        public TransactionDataContract()
        {
            Items = new List<ItemDataContract>();
            // "Create" fits within the 12-character StringLength limit on Operation.
            Operation = "Create";
        }

        #endregion Constructors

        #region Properties

        [WebApi]
        [DataMember(IsRequired = true)]
        [Display(ResourceType = typeof(TransactionDataContractRes), Name = "Total")]
        public decimal Total { get; set; }

        /// <summary>
        /// TransactionType has no DataMember attribute, so DataContractSerializer neither writes
        /// nor reads it. A received instance keeps the enum's default value unless code sets it.
        /// </summary>
        [Display(ResourceType = typeof(TransactionDataContractRes), Name = "TransactionType")]
        public TransactionType TransactionType { get; set; }

        [WebApi]
        [KeyLess]
        [DataMember]
        [Display(ResourceType = typeof(TransactionDataContractRes), Name = "Items")]
        public List<ItemDataContract> Items { get; set; }

        [WebApi]
        [DataMember]
        [StringLength(12, ErrorMessageResourceType = typeof(ValidationRes), ErrorMessageResourceName = "Type_MaximumLength")]
        [Display(ResourceType = typeof(TransactionDataContractRes), Name = "Operation")]
        public string Operation { get; set; }

        [WebApi]
        [DataMember]
        [StringLength(250, ErrorMessageResourceType = typeof(ValidationRes), ErrorMessageResourceName = "Type_MaximumLength")]
        [Display(ResourceType = typeof(TransactionDataContractRes), Name = "UserName")]
        public string UserName { get; set; }

        [WebApi]
        [DataMember]
        [StringLength(1000, ErrorMessageResourceType = typeof(ValidationRes), ErrorMessageResourceName = "Type_MaximumLength")]
        [Display(ResourceType = typeof(TransactionDataContractRes), Name = "Description")]
        public string Description { get; set; }

        [WebApi]
        [DataMember]
        [Display(ResourceType = typeof(TransactionDataContractRes), Name = "ReversalUniqueId")]
        public Guid? ReversalUniqueId { get; set; }

        /// <summary>
        /// Optional on the wire. CreationDate stays null when it is absent.
        /// </summary>
        [WebApi]
        [DataMember(IsRequired = false)]
        [Display(ResourceType = typeof(TransactionDataContractRes), Name = "CreationDate")]
        public DateTime? CreationDate { get; set; }

        /// <summary>
        /// Optional on the wire but non-nullable, so an absent value leaves TransactionDate at
        /// DateTime.MinValue.
        /// </summary>
        [WebApi]
        [DataMember(IsRequired = false)]
        [Display(ResourceType = typeof(TransactionDataContractRes), Name = "TransactionDate")]
        public DateTime TransactionDate { get; set; }

        /// <summary>
        /// Overrides the base Timestamp so it can carry this contract's serialization, WebApi and
        /// display attributes.
        /// </summary>
        [WebApi]
        [DataMember]
        [Display(ResourceType = typeof(TransactionDataContractRes), Name = "TimeStamp")]
        public override DateTime Timestamp { get; set; }

        [DataMember]
        public bool IsOriginalFromConversion { get; set; }

        [DataMember]
        public bool IsOriginalFromConversionForReversal { get; set; }

        [WebApi]
        [DataMember]
        [Obsolete("Use TransactionDate instead. The Date property is used only for backward compatibility of the Commerce REST api")]
        public DateTime Date { get { return TransactionDate; } private set { TransactionDate = value; } }

        /// <summary>
        /// The display key "Operation" is shared with the Operation property, so both members show
        /// the same label.
        /// </summary>
        [WebApi]
        [DataMember]
        [Display(ResourceType = typeof(TransactionDataContractRes), Name = "Operation")]
        public Guid InventoryOperationUniqueId { get; set; }

        #endregion Properties
    }
}
