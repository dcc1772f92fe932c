/*
 * Serializable result that holds a patient contract and its complete prescription service summary
 * list; unlike the detail result, it carries no separate patient identifier.
 */
using Infrastructure.DataContract;
using Infrastructure.DataContract.CDM;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.Prescription;
using Pharmacy.DataContract.TaskItem;
using Pharmacy.DataContract.Transaction;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.USS
{
	[DataContract]
    public class GetPatientSummaryResultDataContract : DataContractBase
    {        
		/// <summary>
		/// [DC]
		/// </summary>		
		[DataMember]
		public PatientDataContract Patient { get; set; }
		/// <summary>
		/// [DC]
		/// </summary>		
		[DataMember]
		public PrescriptionServiceCompleteSummaryListDataContract RxSummary { get; set; }	
	}
}
