/*
 * Workflow proxy contract that applies one multi-service update data contract within the
 * identified workflow and returns the workflow data context.
 */
using Infrastructure.DataContract.Workflow;
using Infrastructure.Workflow.Client.Interface;
using Pharmacy.DataContract.Prescription;

namespace Pharmacy.Presentation.Module.Prescription.Interface
{
   public interface IUpdateMultiplePrescriptionServiceWorkflowProxy : IWorkflowEntityProxyBase
   {
      IWorkflowDataContext UpdateMultiplePrescriptionService(WorkflowMasterIdentifier workflowMasterIdentifier,
         UpdateMultiplePrescriptionServiceDataContract updateMultiplePrescriptionService);
   }
}
