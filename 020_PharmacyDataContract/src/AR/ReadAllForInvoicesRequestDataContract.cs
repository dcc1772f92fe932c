/*
 * Request sent when reading accounts-receivable data for a set of invoices, naming the invoices
 * and whether reversed detail lines are wanted.
 */
using Infrastructure.DataContract;
using Infrastructure.DataContract.Common;
using Pharmacy.DataContract.AR.Enum;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.Prescription;
using Pharmacy.DataContract.TaskItem;
using Pharmacy.DataContract.Transaction;
using Pharmacy.DataContract.Transaction.Enum;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.AR
{
	#region register data contracts for ReadAllForInvoices

	[DataContract]
	public class ReadAllForInvoicesRequestDataContract
	{
		/// <summary>
		/// There is no parameterless constructor, so callers must supply both values.
		/// DataContractSerializer does not call this constructor when it rebuilds the object.
		/// </summary>
		[SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
		public ReadAllForInvoicesRequestDataContract(List<Guid> invoiceUniqueIds, bool includeReversedDetails)
		{
			InvoiceUniqueIds = invoiceUniqueIds;
			IncludeReversedDetails = includeReversedDetails;
		}

		[DataMember]
		public List<Guid> InvoiceUniqueIds { get; set; }

		[DataMember]
		public bool IncludeReversedDetails { get; set; }
	}

	#endregion
}
