/*
 * Serializable result that pairs a patient contract with its prescription services list; it
 * derives from DataContractBase, not from the parameter contracts.
 */
using Infrastructure.DataContract;
using Infrastructure.DataContract.CDM;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.Prescription;
using Pharmacy.DataContract.TaskItem;
using Pharmacy.DataContract.Transaction;
using System;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.USS
{
	[DataContract]
    public class GetPatientDetailResultDataContract : DataContractBase
    {
		/// <summary>
		/// [DC]
		/// </summary>		
		[DataMember]
		public PatientDataContract Patient { get; set; }
				
        [DataMember]
        public PrescriptionServicesDataContract PrescriptionList { get; set; }

        /// <summary>
        /// This is a separate member from Patient, so the identifier can still be read when Patient
        /// is null.
        /// </summary>
        [DataMember]
        public Guid PatientUniqueId { get; set; }
    }
}
