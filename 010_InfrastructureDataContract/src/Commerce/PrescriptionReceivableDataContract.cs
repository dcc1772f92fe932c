/*
 * Extends a receivable with prescription claim data: service, invoice, third party and card ids,
 * the amounts left to collect, and insurer codes limited by StringLength. The constructor sets a
 * receivable transaction type, a claim status of 3 and a sequence number of 1. Only members marked
 * DataMember take part in data contract serialization. Fields without WebApi and Display are not
 * annotated the same way as the rest.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Runtime.Serialization;
using System.Collections.Generic;
using Infrastructure.DataContract.Commerce.Attributes;
using ResourcesCommerce = Infrastructure.DataContract.Resources.Commerce;
using Infrastructure.DataContract.Commerce.Enum;
using Infrastructure.DataContract.Enum;

namespace Infrastructure.DataContract.Commerce
{
	[DataContract]
	public class PrescriptionReceivableDataContract : ReceivableDataContract
	{
		/// <summary>
		/// The defaults apply only to objects created through this constructor. Callers must
		/// overwrite ClaimStatus and SequenceNumber when they need other values.
		/// </summary>
		public PrescriptionReceivableDataContract() : base()
		{
			TransactionType = TransactionType.Receivable;
			// Starts at 3. Nothing in this type restricts or explains other values.
			ClaimStatus = 3;
            // Starts at 1 rather than 0.
            SequenceNumber = 1;
        }

		/// <summary>
		/// Has no DataMember attribute, so data contract serialization leaves the item list out. It
		/// arrives as null on the receiving side unless something else fills it.
		/// </summary>
		public List<ItemDataContract> Items { get; set; }

		/// <summary>
		/// Required cannot fail on a non-nullable Guid. The DataMember IsRequired flag is what
		/// makes deserialization reject a payload without this element.
		/// </summary>
		[WebApi]
		[DataMember(IsRequired = true)]
		[Required(ErrorMessageResourceType = typeof(ResourcesCommerce.ValidationRes), ErrorMessageResourceName = nameof(ResourcesCommerce.ValidationRes.Required))]
		[Display(ResourceType = typeof(ResourcesCommerce.PrescriptionReceivableDataContractRes), Name = nameof(ResourcesCommerce.PrescriptionReceivableDataContractRes.PrescriptionServiceUniqueId))]
		public Guid PrescriptionServiceUniqueId { get; set; }

		/// <summary>
		/// Is a separate property from the inherited ReceivableDataContract.InvoiceUniqueId, so the
		/// value read depends on the static type of the reference. This one is neither IsRequired
		/// nor marked WebApi.
		/// </summary>
		[DataMember]
		[Display(ResourceType = typeof(ResourcesCommerce.PrescriptionReceivableDataContractRes), Name = nameof(ResourcesCommerce.PrescriptionReceivableDataContractRes.InvoiceUniqueId))]
		public Guid InvoiceUniqueId { get; set; }

		/// <summary>
		/// Null means no third party is attached to the claim.
		/// </summary>
		[WebApi]
		[DataMember]
		[Display(ResourceType = typeof(ResourcesCommerce.PrescriptionReceivableDataContractRes), Name = nameof(ResourcesCommerce.PrescriptionReceivableDataContractRes.ThirdPartyUniqueId))]
		public Guid? ThirdPartyUniqueId { get; set; }

		/// <summary>
		/// Null means no card is recorded. The card name is kept separately in CardName.
		/// </summary>
		[WebApi]
		[DataMember]
		[Display(ResourceType = typeof(ResourcesCommerce.PrescriptionReceivableDataContractRes), Name = nameof(ResourcesCommerce.PrescriptionReceivableDataContractRes.CardUniqueId))]
		public Guid? CardUniqueId { get; set; }

		/// <summary>
		/// Has no StringLength limit, unlike the surrounding code fields.
		/// </summary>
		[WebApi]
		[DataMember]
		[Display(ResourceType = typeof(ResourcesCommerce.PrescriptionReceivableDataContractRes), Name = nameof(ResourcesCommerce.PrescriptionReceivableDataContractRes.CardName))]
		public string CardName { get; set; }

		/// <summary>
		/// Is the only WebApi field here without a Display name.
		/// </summary>
		[WebApi]
		[DataMember]
		public long? ClaimTraceNumber { get; set; }

		/// <summary>
		/// The three collect amounts are nullable, so null (not supplied) stays distinct from 0
		/// (nothing to collect).
		/// </summary>
		[WebApi]
		[DataMember]
		[Display(ResourceType = typeof(ResourcesCommerce.PrescriptionReceivableDataContractRes), Name = nameof(ResourcesCommerce.PrescriptionReceivableDataContractRes.CopayToCollect))]
		public decimal? CopayToCollect { get; set; }

		[WebApi]
		[DataMember]
		[Display(ResourceType = typeof(ResourcesCommerce.PrescriptionReceivableDataContractRes), Name = nameof(ResourcesCommerce.PrescriptionReceivableDataContractRes.DeductibleToCollect))]
		public decimal? DeductibleToCollect { get; set; }

		[WebApi]
		[DataMember]
		[Display(ResourceType = typeof(ResourcesCommerce.PrescriptionReceivableDataContractRes), Name = nameof(ResourcesCommerce.PrescriptionReceivableDataContractRes.CoInsuranceToCollect))]
		public decimal? CoInsuranceToCollect { get; set; }

		/// <summary>
		/// Capped at 10 characters, the same cap as GroupNumber.
		/// </summary>
		[WebApi]
		[DataMember]
		[StringLength(10, ErrorMessageResourceType = typeof(ResourcesCommerce.ValidationRes), ErrorMessageResourceName = nameof(ResourcesCommerce.ValidationRes.Type_MaximumLength))]
		[Display(ResourceType = typeof(ResourcesCommerce.PrescriptionReceivableDataContractRes), Name = nameof(ResourcesCommerce.PrescriptionReceivableDataContractRes.ResponseCodes))]
		public string ResponseCodes { get; set; }

		/// <summary>
		/// Capped at 2 characters, the same cap as Emission.
		/// </summary>
		[WebApi]
		[DataMember]
		[StringLength(2, ErrorMessageResourceType = typeof(ResourcesCommerce.ValidationRes), ErrorMessageResourceName = nameof(ResourcesCommerce.ValidationRes.Type_MaximumLength))]
		[Display(ResourceType = typeof(ResourcesCommerce.PrescriptionReceivableDataContractRes), Name = nameof(ResourcesCommerce.PrescriptionReceivableDataContractRes.CarrierId))]
		public string CarrierId { get; set; }

		[WebApi]
		[DataMember]
		[StringLength(10, ErrorMessageResourceType = typeof(ResourcesCommerce.ValidationRes), ErrorMessageResourceName = nameof(ResourcesCommerce.ValidationRes.Type_MaximumLength))]
		[Display(ResourceType = typeof(ResourcesCommerce.PrescriptionReceivableDataContractRes), Name = nameof(ResourcesCommerce.PrescriptionReceivableDataContractRes.GroupNumber))]
		public string GroupNumber { get; set; }

		/// <summary>
		/// Capped at 15 characters.
		/// </summary>
		[WebApi]
		[DataMember]
		[StringLength(15, ErrorMessageResourceType = typeof(ResourcesCommerce.ValidationRes), ErrorMessageResourceName = nameof(ResourcesCommerce.ValidationRes.Type_MaximumLength))]
		[Display(ResourceType = typeof(ResourcesCommerce.PrescriptionReceivableDataContractRes), Name = nameof(ResourcesCommerce.PrescriptionReceivableDataContractRes.ClientId))]
		public string ClientId { get; set; }

		/// <summary>
		/// This field and the four after it share a 128-character cap and lack WebApi.
		/// </summary>
		[DataMember]
		[StringLength(128, ErrorMessageResourceType = typeof(ResourcesCommerce.ValidationRes), ErrorMessageResourceName = nameof(ResourcesCommerce.ValidationRes.Type_MaximumLength))]
		[Display(ResourceType = typeof(ResourcesCommerce.PrescriptionReceivableDataContractRes), Name = nameof(ResourcesCommerce.PrescriptionReceivableDataContractRes.ServiceCode))]
		public string ServiceCode { get; set; }

		[DataMember]
		[StringLength(128, ErrorMessageResourceType = typeof(ResourcesCommerce.ValidationRes), ErrorMessageResourceName = nameof(ResourcesCommerce.ValidationRes.Type_MaximumLength))]
		[Display(ResourceType = typeof(ResourcesCommerce.PrescriptionReceivableDataContractRes), Name = nameof(ResourcesCommerce.PrescriptionReceivableDataContractRes.ServiceType))]
		public string ServiceType { get; set; }

		[DataMember]
		[StringLength(128, ErrorMessageResourceType = typeof(ResourcesCommerce.ValidationRes), ErrorMessageResourceName = nameof(ResourcesCommerce.ValidationRes.Type_MaximumLength))]
		[Display(ResourceType = typeof(ResourcesCommerce.PrescriptionReceivableDataContractRes), Name = nameof(ResourcesCommerce.PrescriptionReceivableDataContractRes.Programs))]
		public string Programs { get; set; }

		[DataMember]
		[StringLength(128, ErrorMessageResourceType = typeof(ResourcesCommerce.ValidationRes), ErrorMessageResourceName = nameof(ResourcesCommerce.ValidationRes.Type_MaximumLength))]
		[Display(ResourceType = typeof(ResourcesCommerce.PrescriptionReceivableDataContractRes), Name = nameof(ResourcesCommerce.PrescriptionReceivableDataContractRes.InterventionCodes))]
		public string InterventionCodes { get; set; }

		[DataMember]
		[StringLength(128, ErrorMessageResourceType = typeof(ResourcesCommerce.ValidationRes), ErrorMessageResourceName = nameof(ResourcesCommerce.ValidationRes.Type_MaximumLength))]
		[Display(ResourceType = typeof(ResourcesCommerce.PrescriptionReceivableDataContractRes), Name = nameof(ResourcesCommerce.PrescriptionReceivableDataContractRes.ExceptionDrugCode))]
		public string ExceptionDrugCode { get; set; }

		/// <summary>
		/// Is a plain int with no range validation, so any value, including the constructor's 3, is
		/// accepted.
		/// </summary>
		[WebApi]
		[DataMember]
		[Display(ResourceType = typeof(ResourcesCommerce.PrescriptionReceivableDataContractRes), Name = nameof(ResourcesCommerce.PrescriptionReceivableDataContractRes.ClaimStatus))]
		public int ClaimStatus { get; set; }

		/// <summary>
		/// Is a long, and the constructor starts it at 1.
		/// </summary>
		[WebApi]
		[DataMember]
		[Display(ResourceType = typeof(ResourcesCommerce.PrescriptionReceivableDataContractRes), Name = nameof(ResourcesCommerce.PrescriptionReceivableDataContractRes.SequenceNumber))]
		public long SequenceNumber { get; set; }

		/// <summary>
		/// Capped at 2 characters. Null passes the length check.
		/// </summary>
		[WebApi]
		[DataMember]
		[StringLength(2, ErrorMessageResourceType = typeof(ResourcesCommerce.ValidationRes), ErrorMessageResourceName = nameof(ResourcesCommerce.ValidationRes.Type_MaximumLength))]
		[Display(ResourceType = typeof(ResourcesCommerce.PrescriptionReceivableDataContractRes), Name = nameof(ResourcesCommerce.PrescriptionReceivableDataContractRes.Emission))]
		public string Emission { get; set; }
	}
}
