/*
 * Defines a refund transaction: payment mode, a reference number of up to 50 characters, a payer,
 * an optional payment batch and an origin. The constructor sets a Money payment mode, a Refund
 * transaction type and an Unknown origin for instances built in code.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using Infrastructure.DataContract.Commerce.Attributes;
using ResourcesCommerce = Infrastructure.DataContract.Resources.Commerce;
using Infrastructure.DataContract.Commerce.Enum;
using Infrastructure.DataContract.Enum;

namespace Infrastructure.DataContract.Commerce
{
	[DataContract]
	public class RefundDataContract : TransactionDataContract
	{
		/// <summary>
		/// Callers refunding by another mode or from a known origin must overwrite these defaults
		/// after construction.
		/// </summary>
		public RefundDataContract() : base()
		{
			PaymentMode = PaymentMode.Money;
			TransactionType = TransactionType.Refund;
			Origin = Origin.Unknown;
		}

		[WebApi]
		[DataMember]
		[Display(ResourceType = typeof(ResourcesCommerce.RefundDataContractRes), Name = nameof(ResourcesCommerce.RefundDataContractRes.PaymentMode))]
		public PaymentMode PaymentMode { get; set; }

		/// <summary>
		/// Null passes StringLength. Longer values fail only when a DataAnnotations validator runs.
		/// </summary>
		[WebApi]
		[DataMember]
		[StringLength(50, ErrorMessageResourceType = typeof(ResourcesCommerce.ValidationRes), ErrorMessageResourceName = nameof(ResourcesCommerce.ValidationRes.Type_MaximumLength))]
		[Display(ResourceType = typeof(ResourcesCommerce.RefundDataContractRes), Name = nameof(ResourcesCommerce.RefundDataContractRes.ReferenceNumber))]
		public string ReferenceNumber { get; set; }

		/// <summary>
		/// Is a non-nullable Guid, unlike the nullable payer on ReceivableDataContract.
		/// </summary>
		[WebApi]
		[DataMember]
		[Display(ResourceType = typeof(ResourcesCommerce.RefundDataContractRes), Name = nameof(ResourcesCommerce.RefundDataContractRes.PayerUniqueId))]
		public Guid PayerUniqueId { get; set; }

		/// <summary>
		/// Nullable and not marked WebApi. PaymentBatchDataContract separately keeps refund ids in
		/// its RefundUniqueIds list.
		/// </summary>
		[DataMember]
		[Display(ResourceType = typeof(ResourcesCommerce.RefundDataContractRes), Name = nameof(ResourcesCommerce.RefundDataContractRes.PaymentBatchUniqueId))]
		public Guid? PaymentBatchUniqueId { get; set; }

		[WebApi]
		[DataMember]
		[Display(ResourceType = typeof(ResourcesCommerce.RefundDataContractRes), Name = nameof(ResourcesCommerce.RefundDataContractRes.Origin))]
		public Origin Origin { get; set; }
	}
}
