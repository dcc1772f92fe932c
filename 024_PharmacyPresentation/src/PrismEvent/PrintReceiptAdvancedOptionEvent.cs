/*
 * Prism event that is its own payload, holding the options for printing a receipt: template type,
 * preview flag, date range, inclusion flags, product detail level, a custom message and a copy
 * count, all set by the publisher before it publishes.
 */
using Infrastructure.DataContract.CDM.Enum;
using Infrastructure.DataContract.Enum;
using Microsoft.Practices.Prism.Events;
using System;

namespace Pharmacy.Presentation.PrismEvent
{
    public class PrintReceiptAdvancedOptionEvent : CompositePresentationEvent<PrintReceiptAdvancedOptionEvent>
    {
        public PrintingTemplateType TemplateType { get; set; }
        public bool PrintPreview { get; set; }
        /// <summary>
        /// Both dates are nullable, so either end of the range can be left unset.
        /// </summary>
        public DateTime? StartDate { get; set; } 
        public DateTime? EndDate { get; set; }
        /// <summary>
        /// WithOtc, NumberOfCopies and DisplayDisclaimer have no match in the clinical-service
        /// receipt event, which has BypassExclusion instead.
        /// </summary>
        public bool WithOtc { get; set; }
        public bool IncludeRxFullyCoveredByInsurance { get; set; }
        public bool IncludeRxCoveredByPaperClaim { get; set; }
        public bool IncludeClinicalServices { get; set; }
        public bool IncludeAdministrativeServices { get; set; }
        public bool IsRxToPrintBasedOnRxSelection { get; set; }
        public PrintProductDetails PrintProductDetails { get; set; }
        public String CustomMessage { get; set; }
        /// <summary>
        /// Nullable, so a publisher can leave the copy count unset.
        /// </summary>
        public int? NumberOfCopies { get; set; }
        public bool IsIncomeTaxReceipt { get; set; }
        public bool DisplayDisclaimer { get; set; }
    }
}
