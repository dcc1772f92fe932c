using Infrastructure.Common.Event;
using Infrastructure.DataContract.Workflow;
using Pharmacy.DataContract.ProfessionalService;
using System.Collections.Generic;

namespace Infrastructure.Workflow.Client.Interface.ProfessionalService
{
    /// <summary>
    /// Contract for deleting professional services, singly or in batch, with an event raised when a
    /// workflow activates.
    /// </summary>
    public interface IDeleteProfessionalServiceWorkflowProxy : IProfessionalServiceWorkflowProxy
    {
        /// <summary>
        /// Deletes the professional service.
        /// </summary>
        /// <param name="workflowMasterIdentifier">The workflow master identifier.</param>
        /// <param name="professionalService">The professional service to delete</param>
        void Delete(WorkflowMasterIdentifier workflowMasterIdentifier, ProfessionalServiceDataContract professionalService, bool avoidDeleteGroupValidation);

        /// <summary>
        /// Deletes the professional services.
        /// </summary>
        /// <param name="workflowMasterIdentifier">The workflow master identifier.</param>
        /// <param name="professionalServices">The professional services to delete</param>
        void BatchDelete(WorkflowMasterIdentifier workflowMasterIdentifier, List<ProfessionalServiceDataContract> professionalServices);

        /// <summary>
        /// Raised with the data context when a delete workflow becomes active; the type name
        /// suggests it may be raised from another thread.
        /// </summary>
        IMultiThreadEvent<IWorkflowDataContext> OnWorkflowActivate { get; }
    }
}
