/*
 * Adds medication administration record print parameters and an IncludeDeferredRx flag to the
 * shared report parameters, the same shape as the compliance pack preparation argument.
 */
using Pharmacy.DataContract.Printing;

namespace Pharmacy.Presentation.Container.Event.Groups.Argument
{
    public class PublishGroupBatchMedicationAdministrationRecordNewParametersArgument : PublishGroupBatchGenerateReportNewParametersArgument
    {
        public PrintingMedicationAdministrationRecordParamDataContract PrintingMedicationAdministrationRecordParam { get; set; }

        public bool IncludeDeferredRx { get; set; }
    }
}
