/*
 * Bundles a master workflow context with a patient-file consultation parameter into one fallback
 * argument.
 */
using Infrastructure.Workflow.Client.Interface;

namespace Pharmacy.Presentation.Workflow
{
    public class WorkflowDataContextFallbackParameter
    {
        public IWorkflowDataContext MasterWorkflow { get; set; }
        public ConsultationPatientFileParameter ConsultationPatientFileParameter { get; set; }
    }
}
