using Infrastructure.Workflow.Interfaces;

namespace Infrastructure.Workflow.Implementation.Interfaces.Printing
{
    /// <summary>
    /// Prints patient labels without a patient consultation.
    /// </summary>
    public interface IPrintingWorkflowWithoutConsultation : IMasterWorkflow
    {
    }
}
