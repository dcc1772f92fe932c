/*
 * Plain reporting row for one transaction, holding payer, group name, service and processing
 * dates, type, invoice number, reference, note, amount and total. It carries no serialization or
 * validation attributes.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using Infrastructure.DataContract.Commerce.Attributes;
using Infrastructure.DataContract.Commerce.Enum;
using Infrastructure.DataContract.Commerce.Interfaces;
using Infrastructure.DataContract.Resources.Commerce;

namespace Infrastructure.DataContract.Commerce.Reporting
{
    public class TransactionTypesDataContract
    {
        public Guid PayerUniqueId { get; set; }

        public string GroupName { get; set; }

        /// <summary>
        /// ServiceDate is nullable, while ProcessingDate always holds a value and defaults to
        /// DateTime.MinValue.
        /// </summary>
        public DateTime? ServiceDate { get; set; }

        public DateTime ProcessingDate { get; set; }

        public TransactionType Type { get; set; }

        public string InvoiceNumber { get; set; }

        public string Reference { get; set; }

        public string Note { get; set; }

        public decimal Amount { get; set; }

        public decimal Total { get; set; }
    }
}
