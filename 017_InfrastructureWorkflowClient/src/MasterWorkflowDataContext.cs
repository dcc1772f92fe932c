/*
 * Workflow data context that exposes two multi-thread events, one raised when the server reports a
 * workflow notification as available and one raised with a list of notifications removed. Both
 * constructors run InitializeMasterWorkflow, which takes the client proxy from the factory,
 * creates the two event objects, and adds one receive request per notification kind to
 * WorkflowRequestCollection. Each request's callback raises the matching event with this context
 * as sender. Activate and Deactivate hand this context to WorkflowRequestCollection, and when it
 * calls back they set the context status before passing the context to the caller's callback.
 */
using Infrastructure.Common.Context;
using Infrastructure.Common.Event;
using Infrastructure.Common.Notification;
using Infrastructure.DataContract.Workflow;
using Infrastructure.DataContract.Workflow.Notification;
using Infrastructure.Workflow.Client.Command;
using ReceiveWorkflowCommand = Infrastructure.Workflow.Client.Command.ReceiveWorkflowCommand;
using Infrastructure.Workflow.Client.Enum;
using Infrastructure.Workflow.Client.Interface;
using System;
using System.Collections.Generic;

namespace Infrastructure.Workflow.Client
{
    public class MasterWorkflowDataContext : WorkflowDataContextOwnershipBase, IMasterOwnershipWorkflowDataContext
    {
        private MultiThreadEvent<WorkflowNotificationAvailable> _onWorkflowNotificationAvailableHandler;
        private MultiThreadEvent<List<WorkflowNotificationRemoved>> _onWorkflowNotificationRemovedHandler;

        protected IWorkflowClientProxy ClientProxy { get; private set; }

        /// <summary>
        /// The setter casts to the concrete MultiThreadEvent type, so assigning any other
        /// IMultiThreadEvent implementation throws InvalidCastException, while null passes the
        /// cast.
        /// </summary>
        public IMultiThreadEvent<WorkflowNotificationAvailable> OnWorkflowNotificationAvailable { 
            get
            {
                return _onWorkflowNotificationAvailableHandler;
            }
            set
            {
                _onWorkflowNotificationAvailableHandler = (MultiThreadEvent<WorkflowNotificationAvailable>)value;
            }
        }

        public IMultiThreadEvent<List<WorkflowNotificationRemoved>> OnWorkflowNotificationRemoved
        {
            get
            {
                return _onWorkflowNotificationRemovedHandler;
            }
            set
            {
                _onWorkflowNotificationRemovedHandler = (MultiThreadEvent<List<WorkflowNotificationRemoved>>)value;
            }
        }

        /// <summary>
        /// Registers the item-based and the type-based creators, so the factory can build this type
        /// from either a WorkflowItem or a WorkflowType plus instance.
        /// </summary>
        internal static void RegisterWorkflowDataContext()
        {
            WorkflowDataContextFactory.Register<MasterWorkflowDataContext>(CreateWorkflowDataContextFromItem, CreateWorkflowDataContextFromType);
        }

        protected MasterWorkflowDataContext(IWorkflowProxyBase workflowDataContextFactory, WorkflowItem workflowItem) : base(workflowDataContextFactory, workflowItem)
        {
            InitializeMasterWorkflow(workflowDataContextFactory);
        }

        protected MasterWorkflowDataContext(IWorkflowProxyBase workflowDataContextFactory, WorkflowType workflowType, WorkflowInstanceDataContract workflowInstance) : base(workflowDataContextFactory, workflowType, workflowInstance)
        {
            InitializeMasterWorkflow(workflowDataContextFactory);
        }

        /// <summary>
        /// The factory argument must also implement IConsultationWorkflowDataContextProxyProvider,
        /// otherwise the cast throws InvalidCastException during construction. The event objects
        /// are created before the requests are added, so a callback that fires right after
        /// AddRequest finds them in place.
        /// </summary>
        protected void InitializeMasterWorkflow(IWorkflowProxyBase workflowDataContextFactory)
        {
            var factory = (IConsultationWorkflowDataContextProxyProvider)workflowDataContextFactory;

            ClientProxy = factory.WorkflowClientProxy;

            _onWorkflowNotificationAvailableHandler = new MultiThreadEvent<WorkflowNotificationAvailable>();
            _onWorkflowNotificationRemovedHandler = new MultiThreadEvent<List<WorkflowNotificationRemoved>>();

            // The tenant id is read from the current user context when this runs, so each receive
            // command is bound to the tenant that is current at construction.
            WorkflowRequest workflowRequest = new WorkflowRequest<WorkflowNotificationAvailable>(new ReceiveWorkflowCommand(ReceiveWorkflowCommandType.NotificationAvailable, factory.UserContextManager.Current.TenantId), (notificationAvailable, context, isNotification) => { _onWorkflowNotificationAvailableHandler.RaiseEvent(this, notificationAvailable); });
            WorkflowRequestCollection.AddRequest(workflowRequest);

            workflowRequest = new WorkflowRequest<List<WorkflowNotificationRemoved>>(new ReceiveWorkflowCommand(ReceiveWorkflowCommandType.NotificationRemoved, factory.UserContextManager.Current.TenantId), (notificationsRemoved, context, isNotification) => { _onWorkflowNotificationRemovedHandler.RaiseEvent(this, notificationsRemoved); });
            WorkflowRequestCollection.AddRequest(workflowRequest);
        }

        private static IWorkflowDataContext CreateWorkflowDataContextFromType(IWorkflowProxyBase workflowDataContextFactory, WorkflowType workflowType, WorkflowInstanceDataContract workflowInstance)
        {
            return new MasterWorkflowDataContext(workflowDataContextFactory, workflowType, workflowInstance);
        }

        private static IWorkflowDataContext CreateWorkflowDataContextFromItem(IWorkflowProxyBase workflowDataContextFactory, WorkflowItem workflowItem)
        {
            return new MasterWorkflowDataContext(workflowDataContextFactory, workflowItem);
        }

        public List<WorkflowOwner> Observers
        {
            get
            {
                // Returns null instead of throwing when no WorkflowItem is attached.
                return WorkflowItem == null ? null : WorkflowItem.Observers;
            }
        }

        public virtual void Activate(Action<IWorkflowDataContext> callback = null)
        {
            // The status is set only when the collection hands back a non-null context; the
            // caller's callback, if given, runs either way and may receive null.
            WorkflowRequestCollection.Activate(SecurityContext.Current, this, (context) =>
            {
                if (context != null) context.SetContextStatus(WorkflowDataContextStatus.Active);
                if (callback != null) callback(context);
            });
        }

        public virtual void Deactivate(Action<IWorkflowDataContext> callback = null)
        {
            // Mirrors Activate but passes no security context: Inactive is set only for a non-null
            // context, and the optional callback still runs.
            WorkflowRequestCollection.Deactivate(this, (context) =>
            {
                if (context != null) context.SetContextStatus(WorkflowDataContextStatus.Inactive);
                if (callback != null) callback(context);
            });
        }
    }
}
