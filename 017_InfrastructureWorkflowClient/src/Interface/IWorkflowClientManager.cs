using System;
using System.Collections.Generic;
using Infrastructure.Workflow.Client.Argument;
using Infrastructure.DataContract.Workflow;
using Unity;

namespace Infrastructure.Workflow.Client.Interface
{
    /// <summary>
    /// IWorkflowClientManager
    /// </summary>
    public interface IWorkflowClientManager
    {
        /// <summary>
        /// Gets or sets the on client reconnection.
        /// </summary>
        /// <value>On client reconnection.</value>
        EventHandler<WorkflowClientConnectArgument> OnConnectionReestablished { get; set; }

        /// <summary>
        /// Gets or sets the on notification connected
        /// </summary>
        /// <value>The on notification client connected.</value>
        EventHandler OnNotificationClientConnected { get; set; }

        /// <summary>
        /// Initialize IWorkflowClientManager.
        /// </summary>
        void Initialize(IUnityContainer unityContainer, List<Type> interfaceToExclude);

        /// <summary>
        /// Gets the associated proxy.
        /// </summary>
        /// <param name="workflowType">Type of the workflow.</param>
        /// <param name="workflowDataContext">The workflow data context.</param>
        IWorkflowEntityProxyBase GetAssociatedProxy(WorkflowType workflowType, IWorkflowDataContext workflowDataContext);

        /// <summary>
        /// Set the active workflow.
        /// </summary>
        /// <param name="activeWorkflowParams">The active workflow parameters.</param>
        /// <param name="activeWorkflowCallback">The active workflow callback.</param>
        /// <param name="exceptionCallback">The exception callback.</param>
        void SetActiveWorkflowAsync(IActiveWorkflowParams activeWorkflowParams, Action<IActiveWorkflowParams> activeWorkflowCallback, Action<Exception> exceptionCallback);

        /// <summary>
        /// Sets the active workflow.
        /// </summary>
        /// <param name="activeWorkflowParams">The active workflow parameters.</param>
        /// <param name="activeWorkflowCallback">The active workflow callback.</param>
        /// <param name="exceptionCallback">The exception</param>
        void SetActiveWorkflow(IActiveWorkflowParams activeWorkflowParams, Action<IActiveWorkflowParams> activeWorkflowCallback, Action<Exception> exceptionCallback);

        /// <summary>
        /// Registers the associated workflow types.
        /// </summary>
        /// <param name="moduleProxy">Proxy of the calling module</param>
        /// <param name="keyIdentifier">The key identifier.</param>
        void RegisterAssociatedWorkflowTypes(IWorkflowEntityProxyBase moduleProxy, Guid keyIdentifier);

        /// <summary>
        /// Releases the owner observer from the workflow.
        /// </summary>
        /// <param name="workflowDataContext">The workflow data context.</param>
        /// <param name="userUniqueId">The user unique id.</param>
        void ReleaseOwnerObserver(IWorkflowDataContext workflowDataContext, Guid userUniqueId);

        /// <summary>
        /// Releases the observer from the workflow.
        /// </summary>
        /// <param name="workflowDataContext">The workflow data context.</param>
        /// <param name="userUniqueId">The user unique id.</param>
        void ReleaseObserver(IWorkflowDataContext workflowDataContext, Guid userUniqueId);
        /// <summary>
        /// Kicks the user from his workflow.
        /// </summary>
        /// <param name="workflowDataContext">The workflow data context.</param>
        /// <param name="userUniqueId">The user unique id.</param>
        void KickUser(IWorkflowDataContext workflowDataContext, Guid userUniqueId); 
    }
}
