/*
 * Groups payment ids, refund ids and receivable summaries into one batch with a date, an external
 * tag and a spent flag. The constructor prepares empty collections and the current UTC date, so a
 * freshly built batch can be filled without null checks.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Infrastructure.DataContract.Commerce.Attributes;
using ResourcesCommerce = Infrastructure.DataContract.Resources.Commerce;

namespace Infrastructure.DataContract.Commerce
{
	[DataContract]
	public class PaymentBatchDataContract : CommerceDataContractBase
	{
		/// <summary>
		/// Each list starts empty rather than null, so callers can Add directly. Date is captured
		/// once, at construction, in UTC, so it records when the object was built unless a caller
		/// overwrites it.
		/// </summary>
		public PaymentBatchDataContract() : base()
		{
			PaymentUniqueIds = new List<Guid>();
			RefundUniqueIds = new List<Guid>();
			Receivables = new List<ReceivableInfoDataContract>();
			Date = DateTime.UtcNow;
		}

		[WebApi]
		[DataMember]
		[Display(ResourceType = typeof(ResourcesCommerce.PaymentBatchDataContractRes), Name = nameof(ResourcesCommerce.PaymentBatchDataContractRes.PaymentUniqueIds))]
		public List<Guid> PaymentUniqueIds { get; set; }

		[WebApi]
		[DataMember]
		[Display(ResourceType = typeof(ResourcesCommerce.PaymentBatchDataContractRes), Name = nameof(ResourcesCommerce.PaymentBatchDataContractRes.RefundUniqueIds))]
		public List<Guid> RefundUniqueIds { get; set; }

		/// <summary>
		/// Holds summary rows rather than full receivables. Both the property and
		/// ReceivableInfoDataContract itself carry KeyLess.
		/// </summary>
		[WebApi]
		[DataMember]
		[KeyLess]
		[Display(ResourceType = typeof(ResourcesCommerce.PaymentBatchDataContractRes), Name = nameof(ResourcesCommerce.PaymentBatchDataContractRes.Receivables))]
		public List<ReceivableInfoDataContract> Receivables { get; set; }

		[WebApi]
		[DataMember]
		[Display(ResourceType = typeof(ResourcesCommerce.PaymentBatchDataContractRes), Name = nameof(ResourcesCommerce.PaymentBatchDataContractRes.Date))]
		public DateTime Date { get; set; }

		[WebApi]
		[DataMember]
		[Display(ResourceType = typeof(ResourcesCommerce.PaymentBatchDataContractRes), Name = nameof(ResourcesCommerce.PaymentBatchDataContractRes.ExternalTag))]
		public string ExternalTag { get; set; }

		/// <summary>
		/// Defaults to false, so a new batch counts as unspent until a caller sets it.
		/// </summary>
		[WebApi]
		[DataMember]
		[Display(ResourceType = typeof(ResourcesCommerce.PaymentBatchDataContractRes), Name = nameof(ResourcesCommerce.PaymentBatchDataContractRes.IsSpent))]
		public bool IsSpent { get; set; }
	}
}
