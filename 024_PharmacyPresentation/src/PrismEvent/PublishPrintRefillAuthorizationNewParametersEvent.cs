/*
 * Prism event that is its own payload, returning the full answer of a refill authorization dialog:
 * the Cancelled flag, source, comment, consent and urgency flags, the prescriptions grouped by
 * prescriber, send and print choices, several content flags, a priority and a reason.
 */
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Prescription;
using Pharmacy.DataContract.TorsaTro.Enum;
using Microsoft.Practices.Prism.Events;
using System.Collections.Generic;

namespace Pharmacy.Presentation.PrismEvent
{
    public class PublishPrintRefillAuthorizationNewParametersEvent : CompositePresentationEvent<PublishPrintRefillAuthorizationNewParametersEvent>
    {
        /// <summary>
        /// True if user cancelled the dialog 
        /// </summary>
        public bool Cancelled { get; set; }
        /// <summary>
        /// Source enum from the TorsaTro data contracts, set by the publisher.
        /// </summary>
        public TorsaTroSourceERar SourceERar { get; set; }
        public string Comment { get; set; }
        public bool ObtainedPatientConsent { get; set; }
        public bool MarkAsUrgent { get; set; }
        /// <summary>
        /// A List of prescriptions grouped by prescriber, null unless set.
        /// </summary>
        public List<HealthProfessionalPrescriptionsDataContract> Prescriptions { get; set; }
        /// <summary>
        /// Sending and printing are separate flags, so both, either or neither can be chosen.
        /// </summary>
        public bool SendAfterCreation { get; set; }
        public bool Print { get; set; }
        /// <summary>
        /// Content flags for the printed document; each defaults to false when unset.
        /// </summary>
        public bool IncludeAdditionalInfo { get; set; }
        public bool HidePharmacist { get; set; }
        public bool IncludePharmacistInitials { get; set; }
        public bool IncludeRequestDate { get; set; }
        public bool IncludeClinicalInformation { get; set; }
        public PatientDocumentPriority Priority { get; set; }
        public string CommunicationReason { get; set; }
    }
}
