using System;
using System.Runtime.Serialization;
using Infrastructure.DataContract.Commerce.Attributes;
using Infrastructure.DataContract.Commerce.Enum;
using Infrastructure.DataContract.Resources.Commerce;
using Infrastructure.DataContract.Validator;
using Newtonsoft.Json;
using System.ComponentModel.DataAnnotations;

namespace Infrastructure.DataContract.Commerce
{
    /// <summary>
    /// Receivable balance information.
    /// </summary>
    [DataContract]
    [KeyLess]
    public class ReceivableBalanceDataContract : CommerceDataContractBase
    {
        /// <summary>
        /// Gets or sets the payer identifier.
        /// </summary>
        /// <value>The payer identifier.</value>
        [DataMember]
        [WebApi]
        [Display(ResourceType = typeof(ReceivableBalanceDataContractRes), Name = "PayerUniqueId")]
        public Guid? PayerUniqueId { get; set; }

        /// <summary>
        /// Gets or sets the consumer identifier.
        /// </summary>
        /// <value>The consumer identifier.</value>
        [DataMember]
        [WebApi]
        [Display(ResourceType = typeof(ReceivableBalanceDataContractRes), Name = "ConsumerUniqueId")]
        public Guid? ConsumerUniqueId { get; set; }

        /// <summary>
        /// Gets or sets the receivable identifier.
        /// </summary>
        /// <value>The receivable identifier.</value>
        [DataMember]
        [WebApi]
        [Display(ResourceType = typeof(ReceivableBalanceDataContractRes), Name = "ReceivableUniqueId")]
        public Guid ReceivableUniqueId { get; set; }

        /// <summary>
        /// Indicates if a receivable is charged to an account.
        /// </summary>
        [DataMember]
        [WebApi]
        [Display(ResourceType = typeof(ReceivableBalanceDataContractRes), Name = "IsChargedToAccount")]
        public bool IsChargedToAccount { get; set; }

        /// <summary>
        /// Set when the receivable was created. Unlike PrescriptionServiceDate this is not
        /// nullable, so a missing value arrives as DateTime.MinValue rather than null.
        /// </summary>
        [DataMember]
        [WebApi]
        [Display(ResourceType = typeof(ReceivableBalanceDataContractRes), Name = "CreationDate")]
        public DateTime CreationDate { get; set; }

        /// <summary>
        /// Gets or sets the prescription service date.
        /// </summary>
        /// <value>
        /// The prescription service date.
        /// </value>
        [DataMember]
        [WebApi]
        [Display(ResourceType = typeof(ReceivableBalanceDataContractRes), Name = "PrescriptionServiceDate")]
        public DateTime? PrescriptionServiceDate { get; set; }

        /// <summary>
        /// Gets or sets the transaction date.
        /// </summary>
        /// <value>
        /// The transaction date.
        /// </value>
        [DataMember]
        [WebApi]
        [Display(ResourceType = typeof(ReceivableBalanceDataContractRes), Name = "TransactionDate")]
        public DateTime TransactionDate { get; set; }

        /// <summary>
        /// Gets or sets the balance.
        /// </summary>
        /// <value>
        /// The balance.
        /// </value>
        [DataMember]
        [WebApi]
        [Display(ResourceType = typeof(ReceivableBalanceDataContractRes), Name = "Balance")]
        public decimal Balance { get; set; }
        /// <summary>
        /// Gets or sets the total.
        /// </summary>
        /// <value>The total.</value>
        [DataMember]
        [WebApi]
        [Display(ResourceType = typeof(ReceivableBalanceDataContractRes), Name = "Total")]
        public decimal Total { get; set; }

        /// <summary>
        /// The source of the receivable, taken from the Origin enum. An unset value serializes as
        /// the enum's zero member.
        /// </summary>
        [DataMember]
        [WebApi]
        [Display(ResourceType = typeof(ReceivableBalanceDataContractRes), Name = "Origin")]
        public Origin Origin { get; set; }

        /// <summary>
        /// Flags a receivable as an anomaly. It is independent of IsChargedToAccount; both can be
        /// true at once.
        /// </summary>
        [DataMember]
        [WebApi]
        [Display(ResourceType = typeof(ReceivableBalanceDataContractRes), Name = "IsAnomaly")]
        public bool IsAnomaly { get; set; }
    }
}
