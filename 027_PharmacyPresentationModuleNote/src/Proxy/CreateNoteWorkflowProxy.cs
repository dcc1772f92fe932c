using System;
using System.Collections.Generic;
using Infrastructure.Client.Security;
using Infrastructure.DataContract.Workflow;
using Infrastructure.Workflow.Client;
using Infrastructure.Workflow.Client.Enum;
using Infrastructure.Workflow.Client.Interface;
using Pharmacy.DataContract.Message.Workflow;
using Pharmacy.DataContract.Workflow;
using Pharmacy.DataContract.Workflow.Definition.Note;
using Pharmacy.Presentation.Module.Note.Interface;

namespace Pharmacy.Presentation.Module.Note.Proxy
{
    /// <summary>
    /// Client proxy of the create note workflow (a slave of the current master workflow): creates,
    /// updates and batch creates notes, and passes the note of a draft workflow as its request.
    /// </summary>
    public class CreateNoteWorkflowProxy : WorkflowSlaveEntityProxyBase, ICreateNoteWorkflowProxy
    {
        #region Ctors

        public CreateNoteWorkflowProxy(Func<IUserContextManager> userContextManagerFactory,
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
            AddRequest(CreateNoteWorkflowDefinition.CreateNoteRequest, CreateNoteRequest);
            AddMessageRequest(CreateNoteWorkflowDefinition.NoteTypeValidationError);
            AddCompletedWithContextRequest();

            // Base Call must be at the end (so our added requests are before request from base class).
            base.InitializeCore();
        }

        public override void InitializeManageWorkflow(out WorkflowType workflowType, out ViewState viewState)
        {
            workflowType = WorkflowType.CreateNote;
            viewState = ViewState.Add;
        }

        #endregion

        #region ICreateNoteWorkflowProxy implementation

        public IWorkflowDataContext CreateNote(WorkflowMasterIdentifier workflowMasterIdentifier, WorkflowNoteCompositeParameter workflowNoteCompositeParameter)
        {
            return CreateWorkflow(WorkflowType.CreateNote, workflowMasterIdentifier, CreateParameters(workflowNoteCompositeParameter));
        }

        /// <summary>
        /// An update runs the create note workflow with the note already saved in the parameter.
        /// </summary>
        public void UpdateNote(WorkflowMasterIdentifier workflowMasterIdentifier, WorkflowNoteCompositeParameter workflowNoteCompositeParameter)
        {
            CreateWorkflow(WorkflowType.CreateNote, workflowMasterIdentifier, CreateParameters(workflowNoteCompositeParameter));
        }

        public void BatchCreateNote(WorkflowMasterIdentifier workflowMasterIdentifier, List<WorkflowNoteCompositeParameter> workflowNoteCompositeParameters)
        {
            CreateBatchWorkflow(WorkflowType.BatchCreateNote, workflowMasterIdentifier, false,
                                new List<WorkflowParameter>
                                    {
                                        new WorkflowParameter { Name = BatchCreateNoteWorkflowDefinition.NoteCompositeParameters, Value = workflowNoteCompositeParameters }
                                    });
        }

        /// <summary>
        /// Stores the note under the create note request of the draft workflow, then refreshes
        /// observers so the workflow picks it up.
        /// </summary>
        public void SendMessageRequest(IWorkflowDataContext workflowDataContext, WorkflowNoteCompositeParameter param)
        {
            workflowDataContext.SetData(CreateNoteWorkflowDefinition.CreateNoteRequest, param);
            RaiseOnRefreshState(workflowDataContext);
        }

        public void Cancel(IWorkflowDataContext workflowDataContext)
        {
            // Observers are refreshed, with no workflow context, only when the cancel succeeds.
            if (workflowDataContext.Cancel())
                RaiseOnRefreshState(null);
        }

        #endregion

        #region Private methodes

        private static List<WorkflowParameter> CreateParameters(WorkflowNoteCompositeParameter workflowNoteCompositeParameter)
        {
            return new List<WorkflowParameter>
                {
                    new WorkflowParameter { Name = CreateNoteWorkflowDefinition.NoteCompositeParameter, Value = workflowNoteCompositeParameter }
                };
        }

        private void CreateNoteRequest(WorkflowRequestDataContract requestDataContract, IWorkflowDataContext workflowDataContext)
        {
            RaiseOnInitializeRequestData(new InitializeRequestDataEventArgs(CreateNoteWorkflowDefinition.CreateNoteRequest, requestDataContract, workflowDataContext));
            RaiseOnRefreshState(workflowDataContext);
        }

        #endregion
    }
}
