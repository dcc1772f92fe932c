using System;
using Infrastructure.Common.Event;
using Infrastructure.Common.Interfaces;
using Infrastructure.DataContract.Workflow;
using Infrastructure.Workflow.Client.Event;
using Infrastructure.Workflow.Client.Enum;

namespace Infrastructure.Workflow.Client.Interface
{
    /// <summary>
    /// IWorkflowEntityProxyBase
    /// </summary>
    public interface IWorkflowEntityProxyBase : IWorkflowProxyBase
    {
        /// <summary>
        /// Gets the event raised when a workflow is completed.
        /// </summary> 
        IMultiThreadEvent<CompleteWorkflowEventArgs> OnComplete { get; }

        /// <summary>
        /// Gets the event raised when a workflow is cancelled.
        /// </summary> 
        IMultiThreadEvent<WorkflowDataContextEventArgs> OnCancel { get; }

        /// <summary>
        /// Gets the event raised when a workflow is created.
        /// </summary>
        IMultiThreadEvent<WorkflowDataContextEventArgs> OnCreated { get; }

        /// <summary>
        /// Gets the event raised when a workflow is Ended.
        /// </summary> 
        IMultiThreadEvent<WorkflowEnd> OnEnded { get; }

        /// <summary>
        /// Gets the event raised when we need to create a new WorkflowItem.
        /// </summary>
        IMultiThreadEvent<WorkflowDataContextEventArgs> OnCreateDataContext { get; }

        /// <summary>
        /// Gets the on initialize data context.
        /// </summary> 
        IMultiThreadEvent<WorkflowDataContextEventArgs> OnInitializeDataContext { get; }        

        /// <summary>
        /// Gets the notification extended event arguments to define how to initialize a specific request.
        /// </summary>
        IMultiThreadEvent<InitializeRequestDataEventArgs> OnInitializeRequestData { get; }

        /// <summary>
        /// Gets the on refresh state.
        /// </summary>
        IMultiThreadEvent<RefreshStateArgs> OnRefreshState { get; }

        /// <summary>
        /// Gets the on message request.
        /// </summary>
        IMultiThreadEvent<MessageRequestEventArgs> OnMessageRequest { get; }   
     
        /// <summary>
        /// Gets the on stash.
        /// </summary>
        IMultiThreadEvent<WorkflowDataContextEventArgs> OnStash { get; }

        /// <summary>
        /// Gets the on workflow event.
        /// </summary>
        IMultiThreadEvent<WorkflowEventArgs> OnWorkflowEvent { get; }

        /// <summary>
        /// Try to get the request data in the associated model.
        /// </summary>
        /// <typeparam name="T">Type of the data</typeparam>
        /// <param name="workflowDataContext">The data context.</param>
        /// <param name="requestName">Name of the request.</param>
        /// <returns> Return the data.</returns>
        T TryGetRequestData<T>(IWorkflowDataContext workflowDataContext, string requestName) where T : class;

        /// <summary>
        /// Gets the type of the associated workflow.
        /// </summary>
        /// <value>The type of the associated workflow.</value>
        WorkflowType AssociatedWorkflowType { get; }

        /// <summary>
        /// Gets the type of the associated ViewState.
        /// </summary>
        /// <value>The type of the associated view state.</value>
        ViewState AssociatedViewState { get; }

        /// <summary>
        /// Activates the specified data context.
        /// </summary>
        /// <param name="securityContextInstance"></param>
        /// <param name="workflowDataContext">The workflow data context.</param>
        /// <param name="activationProcess">The action to be launched once the Stashed was retrieve and applied.</param>
        void Activate(ISecurityContextInstance securityContextInstance, IWorkflowDataContext workflowDataContext, Action<IWorkflowDataContext> activationProcess = null);

        /// <summary>
        /// Deactivate the specified workflow.
        /// </summary>
        /// <param name="workflowDataContext">The workflow data context.</param>
        /// <param name="callback">The callback</param>
        void Deactivate(IWorkflowDataContext workflowDataContext, Action<IWorkflowDataContext> callback = null);       

        /// <summary>
        /// Activates the context.
        /// </summary>
        /// <param name="securityContextInstance"></param>
        /// <param name="workflowDataContext">The workflow data context.</param>
        void ActivateContext(ISecurityContextInstance securityContextInstance, IWorkflowDataContext workflowDataContext);

        /// <summary>
        /// Deactivates the context.
        /// </summary>
        /// <param name="workflowDataContext">The workflow data context.</param>
        void DeactivateContext(IWorkflowDataContext workflowDataContext);  

        /// <summary>
        /// Called when [message request].
        /// </summary>
        /// <param name="workflowDataContext">The workflow data context.</param>
        /// <param name="message">The message.</param>
        void OnMessageResponse(IWorkflowDataContext workflowDataContext, WorkflowMessage message);
    }
}
