/*
 * Describes one row of an account statement for a payer and consumer. It carries the transaction
 * id and optional links to a receivable, payment, prescription service or invoice, plus dates, row
 * type, text fields and decimal amounts. Item rows travel in Items. Most members have both
 * [WebApi] and [DataMember], but the class itself has no [DataContract] attribute.
 */
using Infrastructure.DataContract.Commerce.Attributes;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.Commerce
{
    public class AccountStatementDataContract : CommerceDataContractBase
    {
        [WebApi]
        [DataMember]
        public Guid TransactionUniqueId { get; set; }
        /// <summary>
        /// Nullable, like PaymentUniqueId and PrescriptionServiceUniqueId, so a row can exist
        /// without any of these links.
        /// </summary>
        [WebApi]
        [DataMember]
        public Guid? ReceivableUniqueId { get; set; }
        [WebApi]
        [DataMember]
        public Guid? PaymentUniqueId { get; set; }
        [WebApi]
        [DataMember]
        public Guid? PrescriptionServiceUniqueId { get; set; }
        [WebApi]
        [DataMember]
        public Guid PayerUniqueId { get; set; }
        [WebApi]
        [DataMember]
        public Guid ConsumerUniqueId { get; set; }
        [WebApi]
        [DataMember]
        public string ConsumerName { get; set; }
        [WebApi]
        [DataMember]
        public string ConsumerAddress { get; set; }
        [WebApi]
        [DataMember]
        public DateTime? ServiceDate { get; set; }
        [WebApi]
        [DataMember]
        public DateTime ProcessingDate { get; set; }
        [WebApi]
        [DataMember]
        public AccountStatementRowType Type { get; set; }
        [WebApi]
        [DataMember]
        public string InvoiceRefenceNumber { get; set; }
        [WebApi]
        [DataMember]
        public Guid? InvoiceUniqueId { get; set; }
        [WebApi]
        [DataMember]
        public string Reference { get; set; }
        [WebApi]
        [DataMember]
        public string Note { get; set; }
        [WebApi]
        [DataMember]
        public decimal AmountTx { get; set; }
        [WebApi]
        [DataMember]
        public decimal GST { get; set; }
        [WebApi]
        [DataMember]
        public decimal PST { get; set; }
        [WebApi]
        [DataMember]
        public decimal Total { get; set; }
        [WebApi]
        [DataMember]
        public decimal Balance { get; set; }
        /// <summary>
        /// Payment and Charges have neither [WebApi] nor [DataMember], so code that picks members
        /// by those attributes passes them over.
        /// </summary>
        public decimal Payment { get; set; }
        public decimal Charges { get; set; }
        [WebApi]
        [DataMember]
        public decimal MainInsurance { get; set; }
        [WebApi]
        [DataMember]
        public decimal COB { get; set; }
        /// <summary>
        /// Items has no attributes either. It holds the item rows for this statement entry and
        /// stays null unless a caller sets it, since nothing here initializes it.
        /// </summary>
        public IEnumerable<AccountStatementItemDataContract> Items { get; set; }
    }
}
