using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using Infrastructure.DataContract.Commerce.Attributes;
using Infrastructure.DataContract.Resources.Commerce;

namespace Infrastructure.DataContract.Commerce
{
    /// <summary>
    ///     Cheque data contract.
    /// </summary>
    [DataContract]
    public class ChequeDataContract : CommerceDataContractBase
    {
        /// <summary>
        ///     Gets or sets the payer unique identifier.
        /// </summary>
        /// <value>
        ///     The payer unique identifier.
        /// </value>
        [WebApi]
        [DataMember]
        [Display(ResourceType = typeof(ChequeDataContractRes), Name = "PayerUniqueId")]
        public Guid PayerUniqueId { get; set; }

        /// <summary>
        ///     Gets or sets the amount.
        /// </summary>
        /// <value>
        ///     The amount.
        /// </value>
        [WebApi]
        [DataMember]
        [Display(ResourceType = typeof(ChequeDataContractRes), Name = "Amount")]
        public decimal Amount { get; set; }

        /// <summary>
        ///     Gets or sets the routing number.
        /// </summary>
        /// <value>
        ///     The routing number.
        /// </value>
        [WebApi]
        [DataMember]
        [Display(ResourceType = typeof(ChequeDataContractRes), Name = "RoutingNumber")]
        public string RoutingNumber { get; set; }

        /// <summary>
        ///     Gets or sets the account number.
        /// </summary>
        /// <value>
        ///     The account number.
        /// </value>
        [WebApi]
        [DataMember]
        [Display(ResourceType = typeof(ChequeDataContractRes), Name = "AccountNumber")]
        public string AccountNumber { get; set; }

        /// <summary>
        /// Gets or sets the type of the account.
        /// </summary>
        /// <value>
        /// The type of the account.
        /// </value>
        [WebApi]
        [DataMember]
        [Display(ResourceType = typeof (ChequeDataContractRes), Name = "AccountType")]
        public string AccountType { get; set; }

        /// <summary>
        ///     Gets or sets the name of the bank.
        /// </summary>
        /// <value>
        ///     The name of the bank.
        /// </value>
        [WebApi]
        [DataMember]
        [Display(ResourceType = typeof(ChequeDataContractRes), Name = "BankName")]
        public string BankName { get; set; }

        /// <summary>
        ///     Gets or sets the payee.
        /// </summary>
        /// <value>
        ///     The payee.
        /// </value>
        [WebApi]
        [DataMember]
        [Display(ResourceType = typeof (ChequeDataContractRes), Name = "Payee")]
        public string Payee { get; set; }

        /// <summary>
        ///     Gets or sets the number.
        /// </summary>
        /// <value>
        ///     The number.
        /// </value>
        [WebApi]
        [DataMember]
        [Display(ResourceType = typeof(ChequeDataContractRes), Name = "Number")]
        public int Number { get; set; }
    }
}
