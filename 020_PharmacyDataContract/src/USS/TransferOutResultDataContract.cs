using Infrastructure.DataContract;
using Infrastructure.DataContract.Annotation;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Clinical;
using Infrastructure.DataContract.Clinical.Patient;
using Pharmacy.DataContract.File;
using Pharmacy.DataContract.Lookup;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.Prescription;
using Pharmacy.DataContract.Provider;
using Pharmacy.DataContract.Providers;
using Pharmacy.DataContract.Solution;
using Pharmacy.DataContract.TaskItem;
using Pharmacy.DataContract.Transaction;
using System;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.USS
{
    /// <summary>
    /// Class TransferOutResultDataContract.
    /// </summary>
    [DataContract]
	public class TransferOutResultDataContract
	{
		/// <summary>
		/// Gets or sets the transaction id.
		/// </summary>
		/// <value>The transaction id.</value>
		[DataMember]
		public Guid TransactionId { get; set; }

		/// <summary>
		/// Gets or sets the transferred rx list.
		/// </summary>
		/// <value>The transferred rx list.</value>
		[DataMember]
		public TransferOutPrescriptionDataContract[] TransferredRxList { get; set; }
	}
}
