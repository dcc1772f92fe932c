using Pharmacy.DataContract.Workflow;

namespace Infrastructure.Workflow.Client.Interface.DIS
{
    /// <summary>
    /// IDisPatientSearchWorkflowProxy
    /// </summary>
    public interface IDisPatientSearchWorkflowProxy : IWorkflowEntityProxyBase
    {
        /// <summary>
        /// Searches the patient.
        /// </summary>
        /// <param name="searchParam">The search param.</param>
        IWorkflowDataContext StartWorkflow(WorkflowPatientSearchDataContract searchParam);      
   }
}
