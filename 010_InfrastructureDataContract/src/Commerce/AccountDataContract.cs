/*
 * Carries one client's account state across a service boundary: the client key, a current balance,
 * separate receivable, payment, refund and on-site balances, and the lists of statements,
 * receivables, payments and refunds. Every member is marked DataMember, WebApi and Display.
 * Display names are read from AccountDataContractRes under the key given in Name.
 */
using System;
using System.Runtime.Serialization;
using Infrastructure.DataContract.Commerce.Attributes;
using System.Collections.Generic;
using Infrastructure.DataContract.Resources.Commerce;
using System.ComponentModel.DataAnnotations;

namespace Infrastructure.DataContract.Commerce
{
    [DataContract]
    public class AccountDataContract : CommerceDataContractBase
    {

        /// <summary>
        /// Objects built with new start with four empty lists, so callers can add items at once. A
        /// serializer that skips constructors, as DataContractSerializer does, leaves a list null
        /// when the payload lacks it.
        /// </summary>
        public AccountDataContract()
        {
            this.Statements = new List<AccountStatementDataContract>();
            this.Receivables = new List<ReceivableDataContract>();
            this.Payments = new List<PaymentDataContract>();
            this.Refunds = new List<RefundDataContract>();
        }

        [WebApi]
        [DataMember]
        [Display(ResourceType = typeof(AccountDataContractRes), Name = "ClientUniqueId")]
        public Guid ClientUniqueId { get; set; }

        [WebApi]
        [DataMember]
        [Display(ResourceType = typeof(AccountDataContractRes), Name = "Balance")]
        public decimal Balance { get; set; }
        [WebApi]
        [DataMember]
        [Display(ResourceType = typeof(AccountDataContractRes), Name = "ReceivableBalance")]
        public decimal ReceivableBalance { get; set; }
        /// <summary>
        /// Unlike the other balances this one is nullable, so an absent on-site balance stays
        /// distinct from a balance of 0.
        /// </summary>
        [WebApi]
        [DataMember]
        [Display(ResourceType = typeof(AccountDataContractRes), Name = "OnSiteBalance")]
        public decimal? OnSiteBalance { get; set; }
        [WebApi]
        [DataMember]
        [Display(ResourceType = typeof(AccountDataContractRes), Name = "PaymentBalance")]
        public decimal PaymentBalance { get; set; }
        [WebApi]
        [DataMember]
        [Display(ResourceType = typeof(AccountDataContractRes), Name = "RefundBalance")]
        public decimal RefundBalance { get; set; }
        /// <summary>
        /// Overrides the base class's Timestamp so that this declaration carries the attributes.
        /// Its Display key is "TimeStamp", and that key must match the resource entry.
        /// </summary>
        [WebApi]
        [DataMember]
        [Display(ResourceType = typeof(AccountDataContractRes), Name = "TimeStamp")]
        public override DateTime Timestamp { get; set; }
        [WebApi]
        [DataMember]
        [Display(ResourceType = typeof(AccountDataContractRes), Name = "Statements")]
        public List<AccountStatementDataContract> Statements { get; set; }
        [WebApi]
        [DataMember]
        [Display(ResourceType = typeof(AccountDataContractRes), Name = "Receivables")]
        public List<ReceivableDataContract> Receivables { get; set; }
        [WebApi]
        [DataMember]
        [Display(ResourceType = typeof(AccountDataContractRes), Name = "Payments")]
        public List<PaymentDataContract> Payments { get; set; }
        [WebApi]
        [DataMember]
        [Display(ResourceType = typeof(AccountDataContractRes), Name = "Refunds")]
        public List<RefundDataContract> Refunds { get; set; }
    }
}
