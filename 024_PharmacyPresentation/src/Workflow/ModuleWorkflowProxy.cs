/*
 * Routes workflow messages from the workflow client to overridable handlers and answers
 * active-request and notification queries. InitializeCore builds one receive command per message
 * type, tagged with the current tenant, and subscribes a handler to each. Uninitialize
 * unsubscribes those same command instances. All lookups go through WorkflowDataContextProvider.
 * That is either a lazily created provider passed to the public constructor, or, in
 * ModuleWorkflowProxyFactory, the proxy itself. GetActiveRequests runs its lookup and send through
 * a QueueableController. The two DIS methods resolve a workflow and post notification responses on
 * it.
 */
using Infrastructure.Client.Security;
using Infrastructure.Common.Notification;
using Infrastructure.DataContract;
using Infrastructure.DataContract.Workflow;
using Infrastructure.DataContract.Workflow.Notification;
using Infrastructure.Workflow.Client;
using Infrastructure.Workflow.Client.Command;
using ReceiveWorkflowCommand = Infrastructure.Workflow.Client.Command.ReceiveWorkflowCommand;
using Infrastructure.Workflow.Client.Enum;
using Infrastructure.Workflow.Client.Interface;
using Infrastructure.Workflow.Client.Interface.Workflow;
using Pharmacy.DataContract.Workflow;
using Pharmacy.Presentation.Controller;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Pharmacy.Presentation.Workflow
{
    /// <summary>
    /// Per-message handlers are empty virtual hooks, so messages are received but ignored unless a
    /// derived class overrides them.
    /// </summary>
    public class ModuleWorkflowProxy : WorkflowProxyBase, IModuleWorkflowProxy
    {
        /// <summary>
        /// Raised only through RaiseOnExit; nothing in this class calls that method itself.
        /// </summary>
        public event Action OnExit;

        /// <summary>
        /// Built in the internal constructor, which the public constructor chains to, so every
        /// instance has one before GetActiveRequests can run.
        /// </summary>
        private QueueableController _queueableController;

        /// <summary>
        /// Each command is kept in a field because Uninitialize must pass back the same instance
        /// that was given to Subscribe.
        /// </summary>
        private ReceiveWorkflowCommand _workflowMilestoneUpdateReceiveCommand;
        private ReceiveWorkflowCommand _workflowCreateReceiveCommand;
        private ReceiveWorkflowCommand _workflowUpdateTagReceiveCommand;
        private ReceiveWorkflowCommand _workflowDeleteReceiveCommand;
        private ReceiveWorkflowCommand _workflowUpdateKeyReceiveCommand;
        private ReceiveWorkflowCommand _workflowUpdateOwnerObserversReceiveCommand;
        private ReceiveWorkflowCommand _workflowUpdateFlagsReceiveCommand;
        private ReceiveWorkflowCommand _workflowFailureReceiveCommand;
        private ReceiveWorkflowCommand _workflowUpdateStateReceiveCommand;
        private ReceiveWorkflowCommand _workflowKickUserReceiveCommand;

        /// <summary>
        /// Stays null when the instance is built only through the internal constructor, as
        /// ModuleWorkflowProxyFactory does; that subclass never reads it because it overrides
        /// WorkflowDataContextProvider.
        /// </summary>
        private readonly Lazy<IWorkflowDataContextProvider> _workflowDataContextProvider;

        /// <summary>
        /// The first read creates the provider from the factory passed to the public constructor;
        /// later reads reuse that instance.
        /// </summary>
        protected virtual IWorkflowDataContextProvider WorkflowDataContextProvider
        {
            get
            {
                return _workflowDataContextProvider.Value;
            }
        }

        /// <summary>
        /// Leaves _workflowDataContextProvider unset, so it only suits subclasses that override
        /// WorkflowDataContextProvider, as ModuleWorkflowProxyFactory does.
        /// </summary>
        internal ModuleWorkflowProxy(Func<IUserContextManager> userContextManagerFactory, Func<IWorkflowClientProxy> clientProxyFactory)
            : base(userContextManagerFactory, clientProxyFactory)
        {
            _queueableController = new QueueableController("ModuleWorkflowProxy.GetActiveRequests");
        }

        /// <summary>
        /// Wraps the provider factory in Lazy, so the factory is not invoked here but on first use
        /// of WorkflowDataContextProvider.
        /// </summary>
        public ModuleWorkflowProxy(Func<IUserContextManager> userContextManagerFactory, Func<IWorkflowClientProxy> clientProxyFactory, Func<IWorkflowDataContextProvider> workflowDataContextProviderFactory)
            : this(userContextManagerFactory, clientProxyFactory)
        {
            _workflowDataContextProvider = new Lazy<IWorkflowDataContextProvider>(workflowDataContextProviderFactory);
        }

        /// <summary>
        /// Reads UserContextManager.Current.TenantId once per command, so a current user context
        /// must exist when this runs.
        /// </summary>
        public override void InitializeCore()
        {
            _workflowMilestoneUpdateReceiveCommand = new ReceiveWorkflowCommand(ReceiveWorkflowCommandType.MilestoneUpdate, UserContextManager.Current.TenantId);
            _workflowCreateReceiveCommand = new ReceiveWorkflowCommand(ReceiveWorkflowCommandType.Create, UserContextManager.Current.TenantId);
            _workflowUpdateTagReceiveCommand = new ReceiveWorkflowCommand(ReceiveWorkflowCommandType.UpdateTag, UserContextManager.Current.TenantId);
            _workflowDeleteReceiveCommand = new ReceiveWorkflowCommand(ReceiveWorkflowCommandType.Delete, UserContextManager.Current.TenantId);
            _workflowUpdateKeyReceiveCommand = new ReceiveWorkflowCommand(ReceiveWorkflowCommandType.UpdateKey, UserContextManager.Current.TenantId);
            _workflowUpdateOwnerObserversReceiveCommand = new ReceiveWorkflowCommand(ReceiveWorkflowCommandType.UpdateOwnerObservers, UserContextManager.Current.TenantId);
            _workflowUpdateFlagsReceiveCommand = new ReceiveWorkflowCommand(ReceiveWorkflowCommandType.UpdateFlags, UserContextManager.Current.TenantId);
            _workflowFailureReceiveCommand = new ReceiveWorkflowCommand(ReceiveWorkflowCommandType.Failure, UserContextManager.Current.TenantId);
            _workflowUpdateStateReceiveCommand = new ReceiveWorkflowCommand(ReceiveWorkflowCommandType.UpdateState, UserContextManager.Current.TenantId);
            _workflowKickUserReceiveCommand = new ReceiveWorkflowCommand(ReceiveWorkflowCommandType.KickUser, UserContextManager.Current.TenantId);            

            // Each Subscribe pairs a command with the handler for the message type it names. For
            // example, Create commands deliver WorkflowCreate messages to WorkflowCreate.
            WorkflowClientProxy.Subscribe<MilestoneUpdate>(_workflowMilestoneUpdateReceiveCommand, MilestoneUpdate);
            WorkflowClientProxy.Subscribe<WorkflowCreate>(_workflowCreateReceiveCommand, WorkflowCreate);
            WorkflowClientProxy.Subscribe<WorkflowUpdateTags>(_workflowUpdateTagReceiveCommand, WorkflowUpdateTag);
            WorkflowClientProxy.Subscribe<WorkflowDelete>(_workflowDeleteReceiveCommand, WorkflowDelete);            
            WorkflowClientProxy.Subscribe<WorkflowKey>(_workflowUpdateKeyReceiveCommand, WorkflowUpdateKey);
            WorkflowClientProxy.Subscribe<WorkflowOwnerObservers>(_workflowUpdateOwnerObserversReceiveCommand,  WorkflowUpdateOwnerObservers);
            WorkflowClientProxy.Subscribe<WorkflowUpdateFlag>(_workflowUpdateFlagsReceiveCommand, WorkflowUpdateFlag);
            WorkflowClientProxy.Subscribe<WorkflowFailure>(_workflowFailureReceiveCommand, WorkflowFailure);
            WorkflowClientProxy.Subscribe<WorkflowUpdateState>(_workflowUpdateStateReceiveCommand, WorkflowUpdateState);
            WorkflowClientProxy.Subscribe<WorkflowKickUser>(_workflowKickUserReceiveCommand, WorkflowKickUser);
        }

        /// <summary>
        /// Must run after InitializeCore; it relies on the fields that InitializeCore assigned.
        /// </summary>
        protected virtual void Uninitialize()
        {
            WorkflowClientProxy.Unsubscribe(_workflowMilestoneUpdateReceiveCommand);
            WorkflowClientProxy.Unsubscribe(_workflowCreateReceiveCommand);
            WorkflowClientProxy.Unsubscribe(_workflowUpdateTagReceiveCommand);
            WorkflowClientProxy.Unsubscribe(_workflowDeleteReceiveCommand);
            WorkflowClientProxy.Unsubscribe(_workflowUpdateKeyReceiveCommand);
            WorkflowClientProxy.Unsubscribe(_workflowUpdateOwnerObserversReceiveCommand);
            WorkflowClientProxy.Unsubscribe(_workflowUpdateFlagsReceiveCommand);
            WorkflowClientProxy.Unsubscribe(_workflowFailureReceiveCommand);
            WorkflowClientProxy.Unsubscribe(_workflowUpdateStateReceiveCommand);
            WorkflowClientProxy.Unsubscribe(_workflowKickUserReceiveCommand);            
        }

        public void RaiseOnExit()
        {
            // Copies the delegate to a local first, so a handler removed on another thread between
            // the null check and the call cannot cause a null invocation.
            Action onExit = OnExit;
            if (onExit != null)
            {
                onExit();
            }
        }

        /// <summary>
        /// Overridable handlers for the subscribed message types; the base versions do nothing.
        /// </summary>
        protected virtual void MilestoneUpdate(MilestoneUpdate milestoneUpdate) { }

        protected virtual void WorkflowCreate(WorkflowCreate workflowCreate) { }

        protected virtual void WorkflowDelete(WorkflowDelete workflowDelete) { }

        protected virtual void WorkflowEnd(WorkflowEnd workflowEnd) { }

        protected virtual void WorkflowUpdateTag(WorkflowUpdateTags workflowUpdateTags) { }

        protected virtual void WorkflowUpdateOwnerObservers(WorkflowOwnerObservers workflowOwnerObservers) { }

        protected virtual void WorkflowUpdateKey(WorkflowKey workflowKey) { }

        protected virtual void WorkflowUpdateFlag(WorkflowUpdateFlag workflowUpdateFlag) { }

        protected virtual void WorkflowFailure(WorkflowFailure workflowFailure) { }

        protected virtual void WorkflowUpdateState(WorkflowUpdateState workflowUpdateState) { }

        protected virtual void WorkflowKickUser(WorkflowKickUser workflowKickUser) { }        

        /// <summary>
        /// The lookup and send run as work queued on _queueableController with the workflow id. The
        /// WorkflowActiveRequestParams that the work returns is handed to Enqueue together with
        /// workflowActiveRequestCallback.
        /// </summary>
        public void GetActiveRequests(Guid workflowInstanceId, Action<WorkflowActiveRequestParams> workflowActiveRequestCallback)
        {
            _queueableController.Enqueue<Guid, WorkflowActiveRequestParams>(workflowInstanceId, id =>
            {
                IWorkflowDataContext workflowDataContext = WorkflowDataContextProvider.FindWorkflow(id);
                List<string> activeRequests = new List<string>();

                // A workflow that is missing, Completed, Aborted or Terminated is not queried. In
                // that case the result carries the context, which may be null, and an empty list.
                if (workflowDataContext != null
                    && workflowDataContext.State != WorkflowState.Completed
                    && workflowDataContext.State != WorkflowState.Aborted
                    && workflowDataContext.State != WorkflowState.Terminated)
                {
                    // Asks the workflow for its active requests; the result callback replaces the
                    // empty list with the returned one.
                    WorkflowSendClientProxy.Send<WorkflowInstanceDataContract, List<string>>(
                        new SendWorkflowCommand(SendWorkflowCommandType.GetActiveRequests),
                        workflowDataContext,
                        new WorkflowInstanceDataContract(),
                        result => activeRequests = result,
                        null);
                }

                // Returns activeRequests as it stands once Send returns. It holds the response
                // only if the result callback has already run; otherwise it is still the empty
                // list.
                return new WorkflowActiveRequestParams(workflowDataContext, activeRequests);
            }, workflowActiveRequestCallback);
        }

        /// <summary>
        /// Does nothing for an empty workflow id, an unknown workflow, or no DIS notification whose
        /// IssueManagementId equals issueManagementId under ==.
        /// manageNotificationRequest.DataContract must be a WorkflowNotificationResponse, or the
        /// cast in the matching branch throws.
        /// </summary>
        public void ManageDisIssueManagementNotification(WorkflowManageNotificationRequest manageNotificationRequest, DataContractBase issueManagementId)
        {
            if (manageNotificationRequest.WorkflowInstanceId == Guid.Empty)
            {
                return;
            }

            IWorkflowDataContext workflowDataContext = WorkflowDataContextProvider.FindWorkflow(manageNotificationRequest.WorkflowInstanceId);
            if (workflowDataContext != null)
            {
                // Find the notification matching the issue management id
                WorkflowDisNotificationDataContract notification = workflowDataContext.Notifications.OfType<WorkflowDisNotificationDataContract>().FirstOrDefault(n => n.Response.IssueManagementId == issueManagementId);
                if (notification != null)
                {
                    ((WorkflowNotificationResponse)manageNotificationRequest.DataContract).NotificationId = notification.NotificationId;
                    // Sends the request only after the matching notification's id has been copied
                    // onto it, so the response targets that notification.
                    workflowDataContext.ManageNotificationAsync(manageNotificationRequest);
                }
            }
        }

        /// <summary>
        /// Expects workflowInstanceId to resolve to a workflow; the lookup result is used directly.
        /// </summary>
        public void ManageDisLicenseMissingNotification(Guid workflowInstanceId, Guid notificationId)
        {
            IWorkflowDataContext workflowDataContext = WorkflowDataContextProvider.FindWorkflow(workflowInstanceId);
            // Clears this data entry before the notification is answered.
            workflowDataContext.SetData("DIS.Prescription.DisAddIssueManagementRequest", null);

            // Answers the given notification as Ignored, with an empty reason and no value.
            WorkflowManageNotificationRequest manageNotificationRequest = new WorkflowManageNotificationRequest
            {
                WorkflowInstanceId = workflowInstanceId,
                DataContract = new WorkflowNotificationResponse<WorkflowMessage>()
                {
                    NotificationId = notificationId,
                    Reason = string.Empty,
                    Action = WorkflowNotificationAction.Ignored,
                    Value = null,
                }
            };

            workflowDataContext.ManageNotificationAsync(manageNotificationRequest);
        }
    }

    /// <summary>
    /// Acts as its own IWorkflowDataContextProvider, so derived classes supply FindWorkflow,
    /// GetOrAdd and TryRemove, and the base proxy's lookups call those overrides.
    /// </summary>
    public abstract class ModuleWorkflowProxyFactory : ModuleWorkflowProxy, IWorkflowDataContextProvider
    {
        public abstract IWorkflowDataContext FindWorkflow(KeyIdentifier identifier);

        public abstract IWorkflowDataContext GetOrAdd(IWorkflowDataContext workflowDataContext);

        public abstract void TryRemove(IWorkflowDataContext workflowDataContext);

        /// <summary>
        /// Returning this routes the FindWorkflow calls in GetActiveRequests and the DIS methods to
        /// this class's abstract FindWorkflow.
        /// </summary>
        protected override IWorkflowDataContextProvider WorkflowDataContextProvider
        {
            get
            {
                return this;
            }
        }

        /// <summary>
        /// Chains to the internal base constructor, which builds the queue controller but no lazy
        /// provider.
        /// </summary>
        protected ModuleWorkflowProxyFactory(
            Func<IUserContextManager> userContextManagerFactory,
            Func<IWorkflowClientProxy> clientProxyFactory)
            : base(
                userContextManagerFactory,
                clientProxyFactory)
        {
        }
    }
}
