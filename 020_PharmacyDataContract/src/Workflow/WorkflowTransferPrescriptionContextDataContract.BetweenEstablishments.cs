/*
 * Context for transferring a prescription between establishments. It identifies the prescription
 * by identifier, service id, specific id and Rx and Tx numbers, and it states the transfer type
 * and transfer-in type. It names the contacted establishment and pharmacist along with a fax
 * number and a Dis location. The remaining flags choose how the transfer is done: full, automatic,
 * electronic, imported from linked pharmacies, imported as deferred, or generating file infos.
 */
using Infrastructure.DataContract.CDM;
using Pharmacy.DataContract.Prescription.Enum;
using System;


namespace Pharmacy.DataContract.Workflow
{
    [System.Runtime.Serialization.DataContract]
    public class WorkflowTransferPrescriptionContextDataContract
    {
        /// <summary>
        /// AutomaticWorkflow and IsAutomaticTransfer are separate flags, and each is set on its
        /// own.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public bool AutomaticWorkflow { get; set; }

        [System.Runtime.Serialization.DataMember]
        public Guid PrescriptionIdentifier { get; set; }

        /// <summary>
        /// UniqueID that identifies which prescription service to be worked on within the prescription specific
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public Guid PrescriptionServiceSpecificId { get; set; }

        /// <summary>
        /// Database RXNumber of the prescription specific
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public long PrescriptionRxNumber { get; set; }

        /// <summary>
        /// Database TxNumber of the prescription service
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public long PrescriptionTxNumber { get; set; }

        [System.Runtime.Serialization.DataMember]
        public TransferType TransferType { get; set; }

        [System.Runtime.Serialization.DataMember]
        public TransferInType TransferInType { get; set; }

        /// <summary>
        /// Nullable, so a missing id can be told apart from Guid.Empty; ContactedEstablishment
        /// carries the full record separately.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public Guid? ContactedEstablishmentUniqueId { get; set; }

        [System.Runtime.Serialization.DataMember]
        public EstablishmentDataContract ContactedEstablishment { get; set; }

        [System.Runtime.Serialization.DataMember]
        public string EstablishmentFaxNumber { get; set; }

        [System.Runtime.Serialization.DataMember]
        public string EstablishmentDisLocationId { get; set; }

        [System.Runtime.Serialization.DataMember]
        public HealthProfessionalDataContract ContactedPharmacist { get; set; }

        /// <summary>
        /// Not nullable, so an unset transfer id arrives as Guid.Empty.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public Guid TransferUniqueId { get; set; }

        [System.Runtime.Serialization.DataMember]
        public Guid PrescriptionSpecificUniqueId { get; set; }

        /// <summary>
        /// A string rather than a number, so the refill count travels as text.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        public string NumberOfTransferredRefills { get; set; }

        [System.Runtime.Serialization.DataMember]
        public bool IsFullTransfer { get; set; }

        [System.Runtime.Serialization.DataMember]
        public bool IsAutomaticTransfer { get; set; }

        [System.Runtime.Serialization.DataMember]
        public bool IsElectronicTransfer { get; set; }

        [System.Runtime.Serialization.DataMember]
        public bool IsImportFromLinkedPharmacies { get; set; }

        [System.Runtime.Serialization.DataMember]
        public bool ImportAsDeferred { get; set; }

        [System.Runtime.Serialization.DataMember]
        public bool GenerateFileInfos { get; set; }

    }
}
