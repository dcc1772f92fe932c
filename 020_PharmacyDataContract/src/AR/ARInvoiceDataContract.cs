/*
 * Carries an accounts-receivable invoice header, holding its number, date, status, item count,
 * subtotal and optional taxes. It also derives the invoice's total and whether it is a refund.
 */
using Infrastructure.DataContract;
using Pharmacy.DataContract.AR.Enum;
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.AR
{
	[DataContract]
	public class ARInvoiceDataContract : DataContractBase
	{
		[DataMember]
		public DataContractBase WorkOrder { get; set; }

		[DataMember]
		public long InvoiceNum { get; set; }

		[DataMember]
		public DateTime InvoiceDate { get; set; }

		[DataMember]
		public ARInvoiceStatus Status { get; set; }

		[DataMember]
		public int ItemCount { get; set; }

		[DataMember]
		public decimal SubTotal { get; set; }

		[DataMember]
		public decimal? FederalTax { get; set; }

		[DataMember]
		public decimal? ProvincialTax { get; set; }

		[DataMember]
		public Guid CreationUserUniqueId { get; set; }

		[DataMember]
		public DateTime CreationDate { get; set; }

		[DataMember]
		public Guid? ModificationUserUniqueId { get; set; }

		[DataMember]
		public DateTime? ModificationDate { get; set; }

		[DataMember]
		public DateTime? Deleted { get; set; }

		/// <summary>
		/// Not serialized; null taxes count as zero, so SubTotal 100 and FederalTax 5 with no
		/// provincial tax give 105.
		/// </summary>
		public decimal TotalAmount
		{
			get
			{
				decimal result = SubTotal;
				if (FederalTax.HasValue)
				{
					result += FederalTax.Value;
				}
				if (ProvincialTax.HasValue)
				{
					result += ProvincialTax.Value;
				}
				return result;
			}
		}

		/// <summary>
		/// Both conditions are needed: a SubTotal of -20 with FederalTax -1 gives -21, which counts
		/// as a refund only once Status is Paid.
		/// </summary>
		public bool IsRefund => TotalAmount < decimal.Zero && Status == ARInvoiceStatus.Paid;
	}
}
