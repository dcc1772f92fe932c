/*
 * Bundles a statement view: separate receivable and payment totals for the personal and
 * third-party sides, the prescription service, and its prescription receivables. It computes
 * nothing; callers fill every total. Neither the service nor the list is initialized, so both are
 * null until set.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using Infrastructure.DataContract.Commerce.Attributes;
using System.ComponentModel.DataAnnotations;
using ResourcesCommerce = Infrastructure.DataContract.Resources.Commerce;

namespace Infrastructure.DataContract.Commerce
{
   [KeyLess]
   [DataContract]
	public class StatementViewDataContract : CommerceDataContractBase
	{
		/// <summary>
		/// Each total is an independent decimal that is not derived from PrescriptionReceivables.
		/// Keeping them consistent is up to whoever fills the view.
		/// </summary>
		[WebApi]
		[DataMember]
		[Display(ResourceType = typeof(ResourcesCommerce.StatementViewDataContractRes), Name = nameof(ResourcesCommerce.StatementViewDataContractRes.PersonalReceivablesTotal))]
		public decimal PersonalReceivablesTotal { get; set; }

		[WebApi]
		[DataMember]
		[Display(ResourceType = typeof(ResourcesCommerce.StatementViewDataContractRes), Name = nameof(ResourcesCommerce.StatementViewDataContractRes.PersonalPaymentsTotal))]
		public decimal PersonalPaymentsTotal { get; set; }

		[WebApi]
		[DataMember]
		[Display(ResourceType = typeof(ResourcesCommerce.StatementViewDataContractRes), Name = nameof(ResourcesCommerce.StatementViewDataContractRes.ThirdPartyReceivablesTotal))]
		public decimal ThirdPartyReceivablesTotal { get; set; }

		[WebApi]
		[DataMember]
		[Display(ResourceType = typeof(ResourcesCommerce.StatementViewDataContractRes), Name = nameof(ResourcesCommerce.StatementViewDataContractRes.ThirdPartyPaymentsTotal))]
		public decimal ThirdPartyPaymentsTotal { get; set; }

		[WebApi]
		[DataMember]
		[Display(ResourceType = typeof(ResourcesCommerce.StatementViewDataContractRes), Name = nameof(ResourcesCommerce.StatementViewDataContractRes.PrescriptionService))]
		public PrescriptionServiceDataContract PrescriptionService { get; set; }

		/// <summary>
		/// Each receivable's Items list is not a DataMember, so items are dropped when a statement
		/// is serialized through data contracts.
		/// </summary>
		[WebApi]
		[DataMember]
		[Display(ResourceType = typeof(ResourcesCommerce.StatementViewDataContractRes), Name = nameof(ResourcesCommerce.StatementViewDataContractRes.PrescriptionReceivables))]
		public List<PrescriptionReceivableDataContract> PrescriptionReceivables { get; set; }
	}
}
