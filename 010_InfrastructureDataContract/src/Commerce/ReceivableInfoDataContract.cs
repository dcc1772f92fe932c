/*
 * Summarizes a receivable as an optional id, an optional transaction number, a total and a
 * timestamp. It overrides the base Timestamp so that, in this type, the timestamp is serialized
 * and displayed.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using Infrastructure.DataContract.Commerce.Attributes;
using ResourcesCommerce = Infrastructure.DataContract.Resources.Commerce;

namespace Infrastructure.DataContract.Commerce
{
   /// <summary>
   /// The class carries KeyLess, and so does PaymentBatchDataContract.Receivables, which holds
   /// these rows.
   /// </summary>
   [KeyLess]
   [DataContract]  
    public class ReceivableInfoDataContract : CommerceDataContractBase
    {
        [WebApi]
        [DataMember]
        [Display(ResourceType = typeof(ResourcesCommerce.ReceivableInfoDataContractRes), Name = nameof(ResourcesCommerce.ReceivableInfoDataContractRes.ReceivableUniqueId))]
        public Guid? ReceivableUniqueId { get; set; }

        [WebApi]
        [DataMember]
        [Display(ResourceType = typeof(ResourcesCommerce.ReceivableInfoDataContractRes), Name = nameof(ResourcesCommerce.ReceivableInfoDataContractRes.TxNumber))]
        public long? TxNumber { get; set; }

        [WebApi]
        [DataMember]
        [Display(ResourceType = typeof(ResourcesCommerce.ReceivableInfoDataContractRes), Name = nameof(ResourcesCommerce.ReceivableInfoDataContractRes.Total))]
        public decimal Total { get; set; }

        /// <summary>
        /// The base declaration has no DataMember, so this override is what makes Timestamp a data
        /// member with a display name here.
        /// </summary>
        [WebApi]
        [DataMember]
        [Display(ResourceType = typeof(ResourcesCommerce.ReceivableInfoDataContractRes), Name = nameof(ResourcesCommerce.ReceivableInfoDataContractRes.Timestamp))]
        public override DateTime Timestamp { get; set; }
    }
}
