using System;

namespace Pharmacy.DataContract.Workflow
{
    /// <summary>
    /// Événement de création de prescription
    /// </summary>
    public class WorkflowPrescriptionCreatedEvent
    {
        /// <summary>
        /// Identifiant du service de prescription de l'événement
        /// </summary>
        public Guid PrescriptionServiceUniqueId { get; set; }
        /// <summary>
        /// Identifiant du patient qui possède la prescription de l'événement
        /// </summary>
        public Guid PatientUniqueId { get; set; }
    }
}
