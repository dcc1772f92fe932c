/*
 * Extends the shared report parameters (Cancelled, KeepCurrentSelection, ReportType, StartDate)
 * with compliance pack print settings and an IncludeDeferredRx flag.
 */
using Pharmacy.DataContract.Printing;

namespace Pharmacy.Presentation.Container.Event.Groups.Argument
{
    public class PublishGroupBatchCompliancePackPreparationNewParametersArgument : PublishGroupBatchGenerateReportNewParametersArgument
    {
        public PrintCompliancePackParamDataContract PrintCompliancePackParam { get; set; }

        public bool IncludeDeferredRx { get; set; }
    }
}
