using Pharmacy.DataContract.Prescription;
using System;

namespace Pharmacy.DataContract.Workflow
{
    /// <summary>
    /// Événement de changement sur la prescription
    /// </summary>
    public class WorkflowPrescriptionChangedEvent
    {
        /// <summary>
        /// Identifiant du service de la prescription
        /// </summary>
        public Guid PrescriptionServiceUniqueId { get; set; }
        /// <summary>
        /// Nouveau numéro de prescription, envoyé par les workflow du DIS (BackgroundWorkflowService.AddPrescription)
        /// Si null, ce numéro vient d'un refill manuelle et n'a pas encore été setter
        /// </summary>
        public RxNumber NewRxNumber { get; set; }
        /// <summary>
        /// Numéro de prescription du workflow en cours, nécessaire seulement dans le cas d'un refill, sinon null
        /// </summary>
        public RxNumber TargetRxNumber { get; set; }
    }
}
