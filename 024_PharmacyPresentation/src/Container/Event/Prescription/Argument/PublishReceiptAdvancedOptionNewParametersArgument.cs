/*
 * Mutable receipt print options: a date range, print format, product detail level, custom message
 * and copy count. It also has flags for cancel, OTC items, summary, preview, selection handling,
 * which covered Rx and services to include, income-tax receipts and a disclaimer.
 */
using Infrastructure.DataContract.Enum;
using System;

namespace Pharmacy.Presentation.Container.Event.Prescription.Argument
{
    public class PublishReceiptAdvancedOptionNewParametersArgument
    {
        public bool Cancelled { get; set; }
        public DateTime? StartDate { get; set; }
        public DateTime? EndDate { get; set; }
        public PrintFormat? PrintFormat { get; set; }
        public bool WithOtc { get; set; }
        public bool Summary { get; set; }
        public bool PrintPreview { get; set; }
        public bool KeepCurrentSelection { get; set; }
        public bool IsFromPrescription { get; set; }
        public bool IncludeRxFullyCoveredByInsurance { get; set; }
        public bool IncludeRxCoveredByPaperClaim { get; set; }
        public bool IncludeClinicalServices { get; set; }
        public bool IncludeAdministrativeServices { get; set; }
        public bool IsRxToPrintBasedOnRxSelection { get; set; }
        public PrintProductDetails PrintProductDetails { get; set; }
        public string CustomMessage { get; set; }
        /// <summary>
        /// Nullable, so null means no count was given, which is different from zero.
        /// </summary>
        public int? NumberOfCopies { get; set; }
        public bool IsIncomeTaxReceipt { get; set; }
        public bool DisplayDisclaimer { get; set; }
    }
}
