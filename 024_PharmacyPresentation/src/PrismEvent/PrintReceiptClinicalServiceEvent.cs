/*
 * Prism event that is its own payload, holding the options for printing a clinical-service
 * receipt: template type, preview flag, date range, inclusion flags, product detail level and a
 * custom message.
 */
using Microsoft.Practices.Prism.Events;
using Infrastructure.DataContract.CDM.Enum;
using Infrastructure.DataContract.Enum;
using System;

namespace Pharmacy.Presentation.PrismEvent
{
    public class PrintReceiptClinicalServiceEvent : CompositePresentationEvent<PrintReceiptClinicalServiceEvent>
    {
        public PrintingTemplateType TemplateType { get; set; }
        public bool PrintPreview { get; set; }
        /// <summary>
        /// Start and end dates are nullable, so either can be left unset.
        /// </summary>
        public DateTime? StartDate { get; set; }
        public DateTime? EndDate { get; set; }
        /// <summary>
        /// This flag has no counterpart in the advanced-option receipt event, which instead carries
        /// WithOtc, a copy count and a disclaimer flag.
        /// </summary>
        public bool BypassExclusion { get; set; }
        public bool IncludeRxFullyCoveredByInsurance { get; set; }
        public bool IncludeRxCoveredByPaperClaim { get; set; }
        public bool IncludeClinicalServices { get; set; }
        public bool IncludeAdministrativeServices { get; set; }
        public bool IsRxToPrintBasedOnRxSelection { get; set; }
        public PrintProductDetails PrintProductDetails { get; set; }
        public String CustomMessage { get; set; }
        public bool IsIncomeTaxReceipt { get; set; }
    }
}
