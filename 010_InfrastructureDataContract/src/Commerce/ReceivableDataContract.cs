/*
 * Defines a receivable transaction with an invoice id, an optional payer, origin, funding, charge
 * and paid flags, a receivable type, and an optional discount and term. The constructor sets a
 * receivable transaction type, an Unknown origin and the Purchase type. Subclasses such as
 * PrescriptionReceivableDataContract build on these defaults.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using Infrastructure.DataContract.Commerce.Attributes;
using ResourcesCommerce = Infrastructure.DataContract.Resources.Commerce;
using Infrastructure.DataContract.Commerce.Enum;

namespace Infrastructure.DataContract.Commerce
{
	[DataContract]
	public class ReceivableDataContract : TransactionDataContract
	{
		/// <summary>
		/// Origin starts as Unknown and ReceivableType as Purchase, so callers creating other kinds
		/// must set them explicitly.
		/// </summary>
		public ReceivableDataContract() : base()
		{
			TransactionType = TransactionType.Receivable;
			Origin = Origin.Unknown;
			ReceivableType = ReceivableType.Purchase;
		}

		/// <summary>
		/// IsRequired makes deserialization fail when the element is missing. Any Guid value
		/// present is accepted.
		/// </summary>
		[WebApi]
		[DataMember(IsRequired = true)]
		[Display(ResourceType = typeof(ResourcesCommerce.ReceivableDataContractRes), Name = nameof(ResourcesCommerce.ReceivableDataContractRes.InvoiceUniqueId))]
        public Guid InvoiceUniqueId { get; set; }

		/// <summary>
		/// Nullable, so a receivable can exist without a payer.
		/// </summary>
		[WebApi]
		[DataMember]
		[Display(ResourceType = typeof(ResourcesCommerce.ReceivableDataContractRes), Name = nameof(ResourcesCommerce.ReceivableDataContractRes.PayerUniqueId))]
		public Guid? PayerUniqueId { get; set; }

		[WebApi]
		[DataMember]
		[Display(ResourceType = typeof(ResourcesCommerce.ReceivableDataContractRes), Name = nameof(ResourcesCommerce.ReceivableDataContractRes.Origin))]
		public Origin Origin { get; set; }

		/// <summary>
		/// Serialized but not marked WebApi.
		/// </summary>
		[DataMember]
		[Display(ResourceType = typeof(ResourcesCommerce.ReceivableDataContractRes), Name = nameof(ResourcesCommerce.ReceivableDataContractRes.Funding))]
		public FundingDataContract Funding { get; set; }

		[WebApi]
		[DataMember]
		[Display(ResourceType = typeof(ResourcesCommerce.ReceivableDataContractRes), Name = nameof(ResourcesCommerce.ReceivableDataContractRes.IsChargedToAccount))]
		public bool IsChargedToAccount { get; set; }

		/// <summary>
		/// Both flags default to false on a new instance.
		/// </summary>
		[WebApi]
		[DataMember]
		[Display(ResourceType = typeof(ResourcesCommerce.ReceivableDataContractRes), Name = nameof(ResourcesCommerce.ReceivableDataContractRes.IsPaid))]
		public bool IsPaid { get; set; }

		[WebApi]
		[DataMember]
		[Display(ResourceType = typeof(ResourcesCommerce.ReceivableDataContractRes), Name = nameof(ResourcesCommerce.ReceivableDataContractRes.ReceivableType))]
		public ReceivableType ReceivableType { get; set; }

		/// <summary>
		/// Takes its display names from ClientDataContractRes rather than
		/// ReceivableDataContractRes. Discount and Term are nullable, so null means not set.
		/// </summary>
		[DataMember]
		[Display(ResourceType = typeof(ResourcesCommerce.ClientDataContractRes), Name = nameof(ResourcesCommerce.ClientDataContractRes.Discount))]
		public float? Discount { get; set; }

		[DataMember]
		[Display(ResourceType = typeof(ResourcesCommerce.ClientDataContractRes), Name = nameof(ResourcesCommerce.ClientDataContractRes.Term))]
		public int? Term { get; set; }
	}
}
