/*
 * Summarizes a payment batch: its id, optional payer, creation date, balance, total, and a list of
 * PaymentBatchBalanceSummaryDataContract rows. The class computes nothing from Summary, so Balance
 * and Total hold whatever the producer sets.
 */
using Infrastructure.DataContract.Commerce.Attributes;
using Infrastructure.DataContract.Resources.Commerce;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.Commerce
{
    [KeyLess]
    [DataContract]
    public class PaymentBatchBalanceDataContract : CommerceDataContractBase
    {
        public PaymentBatchBalanceDataContract()
        {
            // Summary starts as an empty list, so a new instance can take rows without a null
            // check.
            Summary = new List<PaymentBatchBalanceSummaryDataContract>();
        }

        [WebApi]
        [DataMember]
        [Display(ResourceType = typeof(PaymentBatchBalanceDataContractRes), Name = "PaymentBatchUniqueId")]
        public Guid PaymentBatchUniqueId { get; set; }

        /// <summary>
        /// Nullable, so a batch may have no single payer.
        /// </summary>
        [WebApi]
        [DataMember]
        [Display(ResourceType = typeof(PaymentBatchBalanceDataContractRes), Name = "PayerUniqueId")]
        public Guid? PayerUniqueId { get; set; }

        /// <summary>
        /// TransactionDate reads this value and its setter discards input. Writing TransactionDate
        /// therefore changes nothing, and it always reports CreationDate.
        /// </summary>
        [WebApi]
        [DataMember]
        [Display(ResourceType = typeof(PaymentBatchBalanceDataContractRes), Name = "CreationDate")]
        public DateTime CreationDate { get; set; }

        // hack to have a DataContract that looks like the payment DataContract
        [WebApi]
        [DataMember]
        [Display(ResourceType = typeof(PaymentBatchBalanceDataContractRes), Name = "TransactionDate")]
        public DateTime TransactionDate { get => CreationDate; private set { } }

        [WebApi]
        [DataMember]
        [Display(ResourceType = typeof(PaymentBatchBalanceDataContractRes), Name = "Balance")]
        public decimal Balance { get; set; }

        [WebApi]
        [DataMember]
        [Display(ResourceType = typeof(PaymentBatchBalanceDataContractRes), Name = "Total")]
        public decimal Total { get; set; }

        [WebApi]
        [DataMember]
        [Display(ResourceType = typeof(PaymentBatchBalanceDataContractRes), Name = "Summary")]
        public List<PaymentBatchBalanceSummaryDataContract> Summary { get; set; }
    }
}
