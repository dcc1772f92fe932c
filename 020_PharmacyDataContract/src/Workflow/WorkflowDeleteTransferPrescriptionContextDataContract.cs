using Pharmacy.DataContract.Prescription.Enum;
using System;
using System.Runtime.Serialization;


namespace Pharmacy.DataContract.Workflow
{
    /// <summary>
    ///  Context pour la suppression du transfert
    /// </summary>
    [DataContract]
    public class WorkflowDeleteTransferPrescriptionContextDataContract
    {
        /// <summary>
        /// Modification effectué automatiquement
        /// </summary>
        [DataMember]
        public bool AutomaticWorkflow { get; set; }

        /// <summary>
        /// Identifiant de la prescription
        /// </summary>
        [DataMember]
        public Guid PrescriptionIdentifier { get; set; }

        /// <summary>
        /// Numéro de la prescription
        /// </summary>
        [DataMember]
        public long PrescriptionRxNumber { get; set; }

        /// <summary>
        /// Identifiant du transfert. Utilisé uniquement dans le cas d'une suppression
        /// </summary>
        [DataMember]
        public Guid TransferUniqueId { get; set; }

        /// <summary>
        /// Identifiant de la prescription
        /// </summary>
        [DataMember]
        public Guid PrescriptionServiceUniqueId { get; set; }

        /// <summary>
        /// Type de transfert
        /// </summary>
        [DataMember]
        public TransferType? TransferType { set; get; }
    }
}
