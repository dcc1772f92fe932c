/*
 * Describes a single product line under an account statement row. It is tied to an invoice by
 * InvoiceUniqueId and holds product codes, name, strength, form, quantity, cost and amount.
 */
using Infrastructure.DataContract.Commerce.Attributes;
using System;
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.Commerce
{
    public class AccountStatementItemDataContract
    {
        [WebApi]
        [DataMember]
        public Guid InvoiceUniqueId { get; set; }
        [WebApi]
        [DataMember]
        public string UPC { get; set; }
        [WebApi]
        [DataMember]
        public string DIN { get; set; }
        [WebApi]
        [DataMember]
        public string Name { get; set; }
        /// <summary>
        /// Decimal, so fractional quantities can be represented.
        /// </summary>
        [WebApi]
        [DataMember]
        public decimal Quantity { get; set; }
        [WebApi]
        [DataMember]
        public decimal Cost { get; set; }
        [WebApi]
        [DataMember]
        public decimal Amount { get; set; }
        /// <summary>
        /// Stored as a byte, so only values from 0 to 255 fit.
        /// </summary>
        [WebApi]
        [DataMember]
        public byte CompoundLevel { get; set; }
        [WebApi]
        [DataMember]
        public string Strength { get; set; }
        [WebApi]
        [DataMember]
        public string Form { get; set; }
    }
}
