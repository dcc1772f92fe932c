/*
 * Describes one payment inside a batch balance: its creation and transaction dates, payment type
 * and mode, reference number, origin, total, and whether it is an advance. Rows of this type fill
 * PaymentBatchBalanceDataContract.Summary.
 */
using Infrastructure.DataContract.Commerce.Attributes;
using Infrastructure.DataContract.Commerce.Enum;
using Infrastructure.DataContract.Resources.Commerce;
using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.Commerce
{
    [KeyLess]
    [DataContract]
    public class PaymentBatchBalanceSummaryDataContract : CommerceDataContractBase
    {
        [WebApi]
        [DataMember]
        [Display(ResourceType = typeof(PaymentBatchBalanceSummaryDataContractRes), Name = "CreationDate")]
        public DateTime CreationDate { get; set; }

        /// <summary>
        /// In the parent class TransactionDate only mirrors CreationDate, but here it is an
        /// independent settable value, so the two dates can differ.
        /// </summary>
        [WebApi]
        [DataMember]
        [Display(ResourceType = typeof(PaymentBatchBalanceSummaryDataContractRes), Name = "TransactionDate")]
        public DateTime TransactionDate { get; set; }

        [WebApi]
        [DataMember]
        [Display(ResourceType = typeof(PaymentBatchBalanceSummaryDataContractRes), Name = "PaymentType")]
        public PaymentType PaymentType { get; set; }

        [WebApi]
        [DataMember]
        [Display(ResourceType = typeof(PaymentBatchBalanceSummaryDataContractRes), Name = "PaymentMode")]
        public PaymentMode PaymentMode { get; set; }

        [WebApi]
        [DataMember]
        [Display(ResourceType = typeof(PaymentBatchBalanceSummaryDataContractRes), Name = "ReferenceNumber")]
        public string ReferenceNumber { get; set; }

        [WebApi]
        [DataMember]
        [Display(ResourceType = typeof(PaymentBatchBalanceSummaryDataContractRes), Name = "Origin")]
        public Origin Origin { get; set; }

        /// <summary>
        /// Nothing in the parent class sums these row totals into its own Total, so each is set
        /// separately.
        /// </summary>
        [WebApi]
        [DataMember]
        [Display(ResourceType = typeof(PaymentBatchBalanceSummaryDataContractRes), Name = "Total")]
        public decimal Total { get; set; }

        /// <summary>
        /// A plain flag with no effect inside this class. It is false unless set.
        /// </summary>
        [WebApi]
        [DataMember]
        [Display(ResourceType = typeof(PaymentBatchBalanceSummaryDataContractRes), Name = "IsAdvance")]
        public bool IsAdvance { get; set; }
    }
}
