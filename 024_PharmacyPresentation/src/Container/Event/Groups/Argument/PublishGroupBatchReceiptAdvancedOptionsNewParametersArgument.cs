/*
 * Adds receipt options to the shared report parameters: an optional end date and print format,
 * several inclusion flags, a product detail choice, a free-text message and a copy count.
 */
using Infrastructure.DataContract.Enum;
using System;

namespace Pharmacy.Presentation.Container.Event.Groups.Argument
{
    public class PublishGroupBatchReceiptAdvancedOptionsNewParametersArgument : PublishGroupBatchGenerateReportNewParametersArgument
    {
        public DateTime? EndDate { get; set; }

        public PrintFormat? PrintFormat { get; set; }

        public bool WithOtc { get; set; }

        public bool Summary { get; set; }

        public bool IncludeRxFullyCoveredByInsurance { get; set; }

        public bool IncludeRxCoveredByPaperClaim { get; set; }

        public bool IncludeClinicalServices { get; set; }

        public bool IncludeAdministrativeServices { get; set; }

        public PrintProductDetails PrintProductDetails { get; set; }

        public string CustomMessage { get; set; }

        /// <summary>
        /// Nullable, unlike the delivery form's int copy count, so a handler reading it has to
        /// decide what null means.
        /// </summary>
        public int? NumberOfCopies { get; set; }
    }
}
