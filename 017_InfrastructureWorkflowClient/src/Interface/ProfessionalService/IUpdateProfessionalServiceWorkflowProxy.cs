using Infrastructure.Common.Event;
using Infrastructure.DataContract.Workflow;
using Pharmacy.DataContract.ProfessionalService;
using System;

namespace Infrastructure.Workflow.Client.Interface.ProfessionalService
{
    public interface IUpdateProfessionalServiceWorkflowProxy : IProfessionalServiceWorkflowProxy
    {
        /// <summary>
        /// Updates the professional service.
        /// </summary>
        /// <param name="professionalService">The professional service to update</param>
        /// <param name="workflowMasterIdentifier">The workflow master identifier.</param>
        IWorkflowDataContext Update(ProfessionalServiceDataContract professionalService, WorkflowMasterIdentifier workflowMasterIdentifier,
            bool autoUpdate, bool isResendClaim, bool useOldRamqNumber = false, Action<IWorkflowDataContext> callback = null);

        /// <summary>
        /// Raised with the data context when an update workflow becomes active; the type name
        /// suggests it may be raised from another thread.
        /// </summary>
        IMultiThreadEvent<IWorkflowDataContext> OnWorkflowActivate { get; } 
    }
}
