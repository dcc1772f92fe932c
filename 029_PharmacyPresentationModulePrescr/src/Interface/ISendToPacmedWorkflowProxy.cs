/*
 * Workflow proxy contract that sends a dispenser request within the identified workflow and
 * returns the resulting workflow data context.
 */
using Infrastructure.DataContract.Workflow;
using Infrastructure.Workflow.Client.Interface;
using Pharmacy.DataContract.Dispenser;

namespace Pharmacy.Presentation.Module.Prescription.Interface
{
    public interface ISendToPacmedWorkflowProxy : IWorkflowEntityProxyBase
    {
        IWorkflowDataContext SendToPackagingDispenser(WorkflowMasterIdentifier workflowMasterIdentifier, SendToDispenserDataContract dispenserRequestParamDataContract);
    }
}
