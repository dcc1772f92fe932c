/*
 * Confirmation contract for a transfer transaction that names the target by TargetId, the patient
 * at that target, the confirmed transaction and any transfers reported as faulty.
 */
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
    [DataContract]
    public class TransferConfirmationDataContract : DataContractBase
    {
        /// <summary>
        /// Uss2Uss TargetId for {HostHeader}/{TargetId}
        /// </summary>
        [DataMember]
        public string TargetId { get; set; }

        [DataMember]
        public Guid TargetPatientUniqueId { get; set; }

        [DataMember]
        public Guid ConfirmedTransactionId { get; set; }

        /// <summary>
        /// These are identifiers of the individual transfers listed as faulty; this is null unless
        /// a caller assigns an array.
        /// </summary>
        [DataMember]
        public Guid[] FaultyTransferUniqueIds { get; set; }
    }
}
