using System;
using System.Collections.Generic;
using Infrastructure.Client.Security;
using Infrastructure.DataContract.Workflow;
using Infrastructure.Workflow.Client;
using Infrastructure.Workflow.Client.Enum;
using Infrastructure.Workflow.Client.Interface;
using Pharmacy.DataContract.Message.Workflow;
using Pharmacy.DataContract.Workflow.Definition.Note;
using Pharmacy.Presentation.Module.Note.Interface;

namespace Pharmacy.Presentation.Module.Note.Proxy
{
    /// <summary>
    /// Client proxy of the delete note workflow (a slave of the current master workflow); the
    /// workflow may ask for the reason of the deletion.
    /// </summary>
    public class DeleteNoteWorkflowProxy : WorkflowSlaveEntityProxyBase, IDeleteNoteWorkflowProxy
    {
        #region Ctors

        public DeleteNoteWorkflowProxy(Func<IUserContextManager> userContextManagerFactory,
                                       Func<IWorkflowClientProxy> clientProxyFactory,
                                       Func<IWorkflowSlaveEventProvider> workflowSlaveEventProviderFactory,
                                       Func<IWorkflowDataContextProvider> workflowDataContextProviderFactory)
            : base(userContextManagerFactory, clientProxyFactory, workflowSlaveEventProviderFactory, workflowDataContextProviderFactory)
        {
        }

        #endregion

        #region WorkflowProxyBase implementation

        public override void InitializeCore()
        {
            AddMessageRequest(DeleteNoteWorkflowDefinition.DeprecatedReasonRequestActionRequest);
            AddCompletedWithContextRequest();

            // Base Call must be at the end (so our added requests are before request from base class).
            base.InitializeCore();
        }

        public override void InitializeManageWorkflow(out WorkflowType workflowType, out ViewState viewState)
        {
            workflowType = WorkflowType.DeleteNote;
            viewState = ViewState.Update;
        }

        #endregion

        #region IDeleteNoteWorkflowProxy implementation

        public void DeleteNote(WorkflowMasterIdentifier workflowMasterIdentifier, WorkflowNoteCompositeParameter workflowNoteCompositeParameter)
        {
            CreateWorkflow(WorkflowType.DeleteNote, workflowMasterIdentifier,
                           new List<WorkflowParameter>
                               {
                                   new WorkflowParameter { Name = DeleteNoteWorkflowDefinition.NoteCompositeParameter, Value = workflowNoteCompositeParameter }
                               });
        }

        #endregion
    }
}
