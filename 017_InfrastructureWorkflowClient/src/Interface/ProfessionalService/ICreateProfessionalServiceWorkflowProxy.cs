using Pharmacy.DataContract.ProfessionalService;

namespace Infrastructure.Workflow.Client.Interface.ProfessionalService
{
    /// <summary>
    /// Contract for creating a professional service inside an existing master workflow.
    /// </summary>
    public interface ICreateProfessionalServiceWorkflowProxy : IProfessionalServiceWorkflowProxy
    {
        /// <summary>
        /// Create a workflow instance for CreateProfessionalServiceWorkflow workflow.
        /// </summary>
        /// <param name="workflowMaster">The master workflow data context.</param>
        /// <param name="professionalService">The professional service to create</param>
        void Create(IMasterWorkflowDataContext workflowMaster, ProfessionalServiceDataContract professionalService);
    }
}
