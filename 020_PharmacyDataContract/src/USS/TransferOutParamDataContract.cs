/*
 * Request contract for transferring prescriptions out that carries the prescriptions to move,
 * whether the transfer is full, the requesting establishment and pharmacist, the source culture
 * name, and the target patient and TargetId.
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
    public class TransferOutParamDataContract : DataContractBase
    {
        [DataMember]
        public bool IsFullTransfer { get; set; }

        [DataMember]
        public string NumberOfTransferredRefills { get; set; }

        /// <summary>
        /// Each element carries its own transfer and prescription identifiers, the transferred
        /// quantity and any validation error code or messages.
        /// </summary>
        [DataMember]
        public TransferOutPrescriptionDataContract[] RxListToTransfer { get; set; }

        [DataMember]
        public EstablishmentDataContract RequestingEstablishment { get; set; }

        [DataMember]
        public HealthProfessionalDataContract RequestingPharmacist { get; set; }

        [DataMember]
        public string SourceCultureName { get; set; }

        /// <summary>
        /// Guid is a value type, so an unset value is sent as Guid.Empty.
        /// </summary>
        [DataMember]
        public Guid TargetPatientUniqueId { get; set; }

        [DataMember]
        public string TargetId { get; set; }
    }
}
