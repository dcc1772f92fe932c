/*
 * Links one receivable to one payment batch with an amount and an optional conciliation id. Three
 * fields carry Required, but each is a non-nullable value type that is never null, so that
 * attribute does not reject default values.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using Infrastructure.DataContract.Commerce.Attributes;
using ResourcesCommerce = Infrastructure.DataContract.Resources.Commerce;

namespace Infrastructure.DataContract.Commerce
{
	[DataContract]
	public class ReceivablePaymentBatchDataContract : CommerceDataContractBase
	{
		/// <summary>
		/// The display resource key is PaymentBatch, not the property name. The same applies to
		/// Receivable and Conciliation below.
		/// </summary>
		[WebApi]
		[DataMember]
		[Required(ErrorMessageResourceType = typeof(ResourcesCommerce.ValidationRes), ErrorMessageResourceName = nameof(ResourcesCommerce.ValidationRes.Required))]
		[Display(ResourceType = typeof(ResourcesCommerce.ReceivablePaymentBatchDataContractRes), Name = nameof(ResourcesCommerce.ReceivablePaymentBatchDataContractRes.PaymentBatch))]
		public Guid PaymentBatchUniqueId { get; set; }

		[WebApi]
		[DataMember]
		[Required(ErrorMessageResourceType = typeof(ResourcesCommerce.ValidationRes), ErrorMessageResourceName = nameof(ResourcesCommerce.ValidationRes.Required))]
		[Display(ResourceType = typeof(ResourcesCommerce.ReceivablePaymentBatchDataContractRes), Name = nameof(ResourcesCommerce.ReceivablePaymentBatchDataContractRes.Receivable))]
		public Guid ReceivableUniqueId { get; set; }

		/// <summary>
		/// Nullable and not Required, so a link can exist before any conciliation is recorded.
		/// </summary>
		[WebApi]
		[DataMember]
		[Display(ResourceType = typeof(ResourcesCommerce.ReceivablePaymentBatchDataContractRes), Name = nameof(ResourcesCommerce.ReceivablePaymentBatchDataContractRes.Conciliation))]
		public Guid? ConciliationUniqueId { get; set; }

		/// <summary>
		/// Required cannot fail on a decimal, so a zero total passes validation.
		/// </summary>
		[WebApi]
		[DataMember]
		[Required(ErrorMessageResourceType = typeof(ResourcesCommerce.ValidationRes), ErrorMessageResourceName = nameof(ResourcesCommerce.ValidationRes.Required))]
		[Display(ResourceType = typeof(ResourcesCommerce.ReceivablePaymentBatchDataContractRes), Name = nameof(ResourcesCommerce.ReceivablePaymentBatchDataContractRes.Total))]
		public decimal Total { get; set; }
	}
}
