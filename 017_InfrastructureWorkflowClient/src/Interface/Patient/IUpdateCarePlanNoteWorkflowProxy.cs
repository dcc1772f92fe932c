/*
 * Declares updating a care plan note, on top of the care plan note proxy contract; autoUpdate is a
 * caller flag and the callback may be omitted.
 */
using Infrastructure.DataContract.Workflow;
using Pharmacy.DataContract.Patient;
using System;

namespace Infrastructure.Workflow.Client.Interface.Patient
{
    public interface IUpdateCarePlanNoteWorkflowProxy : ICarePlanNoteWorkflowProxy
    {
        void Update(CarePlanNoteDataContract carePlanNote, WorkflowMasterIdentifier workflowMasterIdentifier, bool autoUpdate, Action<IWorkflowDataContext> callback = null);
    }
}
