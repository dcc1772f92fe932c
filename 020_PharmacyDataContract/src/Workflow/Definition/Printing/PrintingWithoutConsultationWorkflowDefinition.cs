/*
 * Declares the printing-without-consultation workflow, inheriting all printing behaviour and
 * overriding only Type to report WorkflowType.PrintingWithoutConsultation.
 */
namespace Pharmacy.DataContract.Workflow.Definition.Printing
{
    using Infrastructure.DataContract.Workflow;

    public class PrintingWithoutConsultationWorkflowDefinition : PrintingWorkflowDefinition
    {
        public override WorkflowType Type
        {
            get
            {
                return WorkflowType.PrintingWithoutConsultation;
            }
        }
    }
}
