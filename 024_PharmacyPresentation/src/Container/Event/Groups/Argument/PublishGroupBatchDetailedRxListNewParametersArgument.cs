/*
 * Adds only the prescription list print parameters to the shared report parameters it inherits.
 */
using Pharmacy.DataContract.Printing;

namespace Pharmacy.Presentation.Container.Event.Groups.Argument
{
    public class PublishGroupBatchDetailedRxListNewParametersArgument : PublishGroupBatchGenerateReportNewParametersArgument
    {
        public PrintPrescriptionListParamDataContract PrintPrescriptionListParam { get; set; }
    }
}
