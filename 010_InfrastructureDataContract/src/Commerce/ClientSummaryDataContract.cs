using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using Infrastructure.DataContract.Commerce.Attributes;
using Infrastructure.DataContract.Resources.Commerce;

namespace Infrastructure.DataContract.Commerce
{
    /// <summary>
    /// Client summary data contract.
    /// </summary>
    [DataContract]
    public class ClientSummaryDataContract : CommerceDataContractBase
    {
        /// <summary>
        /// Gets or sets the balance.
        /// </summary>
        /// <value>
        /// The balance.
        /// </value>
        [WebApi]
        [DataMember]
        [KeyLess]
        [Display(ResourceType = typeof(ClientSummaryDataContractRes), Name = "Balance")]
        public decimal Balance { get; set; }

        /// <summary>
        /// Gets or sets the payment balance.
        /// </summary>
        /// <value>
        /// The payment balance.
        /// </value>
        [WebApi]
        [DataMember]
        [KeyLess]
        [Display(ResourceType = typeof(ClientSummaryDataContractRes), Name = "PaymentBalance")]
        public decimal PaymentBalance { get; set; }

        /// <summary>
        /// Gets or sets the refund balance.
        /// </summary>
        /// <value>
        /// The refund balance.
        /// </value>
        [WebApi]
        [DataMember]
        [KeyLess]
        [Display(ResourceType = typeof(ClientSummaryDataContractRes), Name = "RefundBalance")]
        public decimal RefundBalance { get; set; }

        /// <summary>
        /// Gets or sets the balance of on-site receivable transactions.
        /// </summary>
        /// <value>
        /// The balance of on-site receivable transactions.
        /// </value>
        [WebApi]
        [DataMember]
        [KeyLess]
        [Display(ResourceType = typeof(ClientSummaryDataContractRes), Name = "OnSiteReceivableBalance")]
        public decimal OnSiteReceivableBalance { get; set; }

        /// <summary>
        /// Gets or sets the balance of individual receivable transactions.
        /// </summary>
        /// <value>
        /// The balance of individual receivable transactions.
        /// </value>
        [WebApi]
        [DataMember]
        [KeyLess]
        [Display(ResourceType = typeof(ClientSummaryDataContractRes), Name = "ReceivableBalance")]
        public decimal ReceivableBalance { get; set; }
    }
}
