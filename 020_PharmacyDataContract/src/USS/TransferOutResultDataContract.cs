using Infrastructure.DataContract;
using Infrastructure.DataContract.CDM;
using Pharmacy.DataContract.File;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.Prescription;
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
