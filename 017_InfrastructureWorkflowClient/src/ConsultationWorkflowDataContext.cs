/*
 * Workflow data context for a consultation that turns incoming slave-created, slave-ended,
 * notification-added, notification-removed and prescription-service-persisted messages into
 * multi-thread events for subscribers. Both protected constructors run
 * InitializeConsultationWorkflow. It creates every event, takes the client proxy from the factory
 * and registers one receive request per message type, each stamped with the current tenant id.
 * Activate and Deactivate go through the shared request collection and set the context status in
 * their completion callbacks. Status changes raise an event carrying the previous status.
 * Instances are built only through the two static factory methods registered with
 * WorkflowDataContextFactory.
 */
using Infrastructure.Common.Context;
using Infrastructure.Common.Event;
using Infrastructure.Common.Notification;
using Infrastructure.DataContract.Workflow.Notification;
using Infrastructure.Workflow.Client.Command;
using ReceiveWorkflowCommand = Infrastructure.Workflow.Client.Command.ReceiveWorkflowCommand;
using Infrastructure.Workflow.Client.Enum;
using Infrastructure.Workflow.Client.Interface;
using Pharmacy.DataContract.Prescription;
using System;
using System.Collections.Generic;

namespace Infrastructure.Workflow.Client
{
    public class ConsultationWorkflowDataContext : WorkflowDataContextBase, IConsultationWorkflowDataContext
    {
        /// <summary>
        /// Each event is stored in its concrete MultiThreadEvent type and exposed as the interface.
        /// The field is what gets raised internally; the property is what subscribers see.
        /// </summary>
        private MultiThreadEvent<DataContract.Workflow.WorkflowCreate> _onSlaveWorkflowCreatedHandler;
        public IMultiThreadEvent<DataContract.Workflow.WorkflowCreate> OnSlaveWorkflowCreated
        {
            get
            {
                return _onSlaveWorkflowCreatedHandler;
            }
            set
            {
                // The explicit cast means any assigned IMultiThreadEvent that is not this concrete
                // class throws InvalidCastException. Null passes through and later raises would
                // then fail.
                _onSlaveWorkflowCreatedHandler = (MultiThreadEvent<DataContract.Workflow.WorkflowCreate>)value;
            }
        }

        private MultiThreadEvent<DataContract.Workflow.WorkflowEnd> _onSlaveWorkflowEndedHandler;
        public IMultiThreadEvent<DataContract.Workflow.WorkflowEnd> OnSlaveWorkflowEnded
        {
            get
            {
                return _onSlaveWorkflowEndedHandler;
            }
            set
            {
                _onSlaveWorkflowEndedHandler = (MultiThreadEvent<DataContract.Workflow.WorkflowEnd>)value;
            }
        }

        private MultiThreadEvent<DataContract.Workflow.WorkflowNotificationAvailable> _onWorkflowNotificationAvailableHandler;
        public IMultiThreadEvent<DataContract.Workflow.WorkflowNotificationAvailable> OnWorkflowNotificationAvailable
        {
            get
            {
                return _onWorkflowNotificationAvailableHandler;
            }
            set
            {
                _onWorkflowNotificationAvailableHandler = (MultiThreadEvent<DataContract.Workflow.WorkflowNotificationAvailable>)value;
            }
        }

        private MultiThreadEvent<List<DataContract.Workflow.WorkflowNotificationRemoved>> _onWorkflowNotificationRemovedHandler;
        public IMultiThreadEvent<List<DataContract.Workflow.WorkflowNotificationRemoved>> OnWorkflowNotificationRemoved
        {
            get
            {
                return _onWorkflowNotificationRemovedHandler;
            }
            set
            {
                _onWorkflowNotificationRemovedHandler = (MultiThreadEvent<List<DataContract.Workflow.WorkflowNotificationRemoved>>)value;
            }
        }

        /// <summary>
        /// Unlike the other event fields, this one is protected so subclasses can raise patient
        /// request data themselves. No request registered in this class raises it.
        /// </summary>
        protected MultiThreadEvent<InitializeRequestDataEventArgs> OnPatientRequestDataHandler;
        public IMultiThreadEvent<InitializeRequestDataEventArgs> OnPatientRequestData
        {
            get
            {
                return OnPatientRequestDataHandler;
            }
            set
            {
                OnPatientRequestDataHandler = (MultiThreadEvent<InitializeRequestDataEventArgs>)value;
            }
        }

        private MultiThreadEvent<PrescriptionServiceDataContract> _onPrescriptionServicePersistedHandler;
        public IMultiThreadEvent<PrescriptionServiceDataContract> OnPrescriptionServicePersisted
        {
            get
            {
                return _onPrescriptionServicePersistedHandler;
            }
            set
            {
                _onPrescriptionServicePersistedHandler = (MultiThreadEvent<PrescriptionServiceDataContract>)value;
            }
        }

        private MultiThreadEvent<WorkflowDataContextStatus> _onWorkflowDataContextStatusChangedHandler;
        /// <summary>
        /// The event argument is the status the context had before the change, not the new one.
        /// </summary>
        public IMultiThreadEvent<WorkflowDataContextStatus> OnWorkflowDataContextStatusChangedHandler
        {
            get
            {
                return _onWorkflowDataContextStatusChangedHandler;
            }
            set
            {
                _onWorkflowDataContextStatusChangedHandler = (MultiThreadEvent<WorkflowDataContextStatus>)value;
            }
        }

        /// <summary>
        /// Returns null rather than an empty list when no workflow item is attached. Callers must
        /// check for null.
        /// </summary>
        public List<DataContract.Workflow.WorkflowOwner> Observers
        {
            get
            {
                return WorkflowItem == null ? 
                    null : 
                    WorkflowItem.Observers;
            }
        }

        protected IWorkflowClientProxy ClientProxy { get; private set; }

        /// <summary>
        /// Hooks the two private factory methods into WorkflowDataContextFactory, one building from
        /// an existing workflow item and one from a workflow type plus instance.
        /// </summary>
        internal static void RegisterWorkflowDataContext()
        {
            WorkflowDataContextFactory.Register<ConsultationWorkflowDataContext>(CreateWorkflowDataContextFromItem,
                CreateWorkflowDataContextFromType);
        }

        /// <summary>
        /// The factory must also implement IConsultationWorkflowDataContextProxyProvider, or the
        /// cast throws InvalidCastException. All events are created before SetContextStatus runs at
        /// the end, because the status override raises the status-changed event and would fail on a
        /// null field.
        /// </summary>
        protected void InitializeConsultationWorkflow(IWorkflowProxyBase workflowDataContextFactory, WorkflowDataContextStatus? initialContextStatus = null)
        {
            var masterWorkflowDataContextProxyProvider = (IConsultationWorkflowDataContextProxyProvider)workflowDataContextFactory;
            _onSlaveWorkflowCreatedHandler = new MultiThreadEvent<DataContract.Workflow.WorkflowCreate>();
            _onSlaveWorkflowEndedHandler = new MultiThreadEvent<DataContract.Workflow.WorkflowEnd>();
            _onWorkflowNotificationAvailableHandler = new MultiThreadEvent<DataContract.Workflow.WorkflowNotificationAvailable>();
            _onWorkflowNotificationRemovedHandler = new MultiThreadEvent<List<DataContract.Workflow.WorkflowNotificationRemoved>>();
            OnPatientRequestDataHandler = new MultiThreadEvent<InitializeRequestDataEventArgs>();
            _onPrescriptionServicePersistedHandler = new MultiThreadEvent<PrescriptionServiceDataContract>();
            _onWorkflowDataContextStatusChangedHandler = new MultiThreadEvent<WorkflowDataContextStatus>();
            // The client proxy comes from the same provider and is set once here; its setter is
            // private.
            ClientProxy = masterWorkflowDataContextProxyProvider.WorkflowClientProxy;

            // Each registration pairs a command type with the current tenant id cast to int. The
            // callback ignores the context and third argument and raises the matching event with
            // this context as sender. Five requests are added, one per message type.
            WorkflowRequest workflowRequest = new WorkflowRequest<DataContract.Workflow.WorkflowCreate>(
              new ReceiveWorkflowCommand(ReceiveWorkflowCommandType.SlaveCreate,
                  (int)masterWorkflowDataContextProxyProvider.UserContextManager.Current.TenantId),
              (workflowCreate, context, isNotification) => _onSlaveWorkflowCreatedHandler.RaiseEvent(this, workflowCreate));
            WorkflowRequestCollection.AddRequest(workflowRequest);

            workflowRequest = new WorkflowRequest<DataContract.Workflow.WorkflowEnd>(
              new ReceiveWorkflowCommand(ReceiveWorkflowCommandType.SlaveEnd,
                  (int)masterWorkflowDataContextProxyProvider.UserContextManager.Current.TenantId),
              (workflowEnd, context, isNotification) => _onSlaveWorkflowEndedHandler.RaiseEvent(this, workflowEnd));
            WorkflowRequestCollection.AddRequest(workflowRequest);

            workflowRequest = new WorkflowRequest<DataContract.Workflow.WorkflowNotificationAvailable>(
              new ReceiveWorkflowCommand(ReceiveWorkflowCommandType.NotificationAvailable,
                  (int)masterWorkflowDataContextProxyProvider.UserContextManager.Current.TenantId),
              (notificationAvailable, context, isNotification) => _onWorkflowNotificationAvailableHandler.RaiseEvent(this, notificationAvailable));
            WorkflowRequestCollection.AddRequest(workflowRequest);

            workflowRequest = new WorkflowRequest<List<DataContract.Workflow.WorkflowNotificationRemoved>>(
              new ReceiveWorkflowCommand(ReceiveWorkflowCommandType.NotificationRemoved,
                  (int)masterWorkflowDataContextProxyProvider.UserContextManager.Current.TenantId),
              (notificationsRemoved, context, isNotification) => _onWorkflowNotificationRemovedHandler.RaiseEvent(this, notificationsRemoved));
            WorkflowRequestCollection.AddRequest(workflowRequest);

            workflowRequest = new WorkflowRequest<PrescriptionServiceDataContract>(
              new ReceiveWorkflowCommand(ReceiveWorkflowCommandType.PrescriptionServicePersisted,
                  (int)masterWorkflowDataContextProxyProvider.UserContextManager.Current.TenantId),
              (prescriptionService, context, isNotification) => _onPrescriptionServicePersistedHandler.RaiseEvent(this, prescriptionService));
            WorkflowRequestCollection.AddRequest(workflowRequest);

            // Status is set only when a value is given, which happens for the type-based
            // constructor (Inactive). The item-based path leaves whatever the base set.
            if (initialContextStatus.HasValue)
            {
                SetContextStatus(initialContextStatus.GetValueOrDefault());
            }
        }

        /// <summary>
        /// Built from an existing workflow item; no initial status is forced.
        /// </summary>
        protected ConsultationWorkflowDataContext(IWorkflowProxyBase workflowDataContextFactory, DataContract.Workflow.WorkflowItem workflowItem) : base(workflowDataContextFactory, workflowItem)
        {
            InitializeConsultationWorkflow(workflowDataContextFactory);
        }

        /// <summary>
        /// Built for a new workflow of a given type, starting Inactive. If the base already
        /// reported Inactive, no status-changed event fires.
        /// </summary>
        protected ConsultationWorkflowDataContext(IWorkflowProxyBase workflowDataContextFactory, DataContract.Workflow.WorkflowType workflowType, DataContract.Workflow.WorkflowInstanceDataContract workflowInstance) : base(workflowDataContextFactory, workflowType, workflowInstance)
        {
            InitializeConsultationWorkflow(workflowDataContextFactory, WorkflowDataContextStatus.Inactive);
        }

        private static IWorkflowDataContext CreateWorkflowDataContextFromType(IWorkflowProxyBase workflowDataContextFactory, DataContract.Workflow.WorkflowType workflowType, DataContract.Workflow.WorkflowInstanceDataContract workflowInstance)
        {
            return new ConsultationWorkflowDataContext(workflowDataContextFactory, workflowType, workflowInstance);
        }

        private static IWorkflowDataContext CreateWorkflowDataContextFromItem(IWorkflowProxyBase workflowDataContextFactory, DataContract.Workflow.WorkflowItem workflowItem)
        {
            return new ConsultationWorkflowDataContext(workflowDataContextFactory, workflowItem);
        }

        /// <summary>
        /// Activation is routed through the request collection with the current security context.
        /// The continuation runs only for a non-null context: it marks the context Active, calls
        /// the caller's callback, then replays stored request data.
        /// </summary>
        public void Activate(Action<IWorkflowDataContext> callback = null)
        {
            WorkflowRequestCollection.Activate(SecurityContext.Current,this, context =>
            {
                // A null context ends the continuation silently, so the caller's callback is never
                // invoked in that case.
                if (context == null)
                    return;
                context.SetContextStatus(WorkflowDataContextStatus.Active);
                if (callback != null)
                {
                    callback(context);
                }
                // Only stored entries whose key has a registered workflow request are replayed;
                // other keys are skipped. The payload and stash version go to the
                // ProcessActiveRequestData hook.
                foreach (var requestData in RequestDataCollection)
                {
                    WorkflowRequest wfRequest;
                    if (!WorkflowRequestCollection.TryGetValue(requestData.Key, out wfRequest))
                        continue;
                    ProcessActiveRequestData(requestData.Key, requestData.Value.Payload, requestData.Value.Version);
                }
            });
        }

        /// <summary>
        /// Empty hook for subclasses that need to rebuild their state from request data stored
        /// while the context was inactive.
        /// </summary>
        protected virtual void ProcessActiveRequestData(string key, object requestData, DataContract.Workflow.StashVersion version) { }

        /// <summary>
        /// Unlike Activate, the caller's callback runs even when the context is null, and it
        /// receives that null.
        /// </summary>
        public void Deactivate(Action<IWorkflowDataContext> deactivateCallback = null)
        {
            WorkflowRequestCollection.Deactivate(this, context =>
            {
                if (context != null)
                {
                    context.SetContextStatus(WorkflowDataContextStatus.Inactive);
                }
                if (deactivateCallback != null)
                {
                    deactivateCallback(context);
                }
            });
        }

        public override void SetContextStatus(WorkflowDataContextStatus contextStatus)
        {
            // The old status must be read before the base call updates it, so the comparison and
            // the event argument reflect the previous value.
            var oldContextStatus = ContextStatus;

            base.SetContextStatus(contextStatus);

            // Raised only on a real change, with the old status. For example, Inactive to Active
            // raises the event with Inactive, while Active to Active raises nothing.
            if (contextStatus != oldContextStatus)
                _onWorkflowDataContextStatusChangedHandler.RaiseEvent(this, oldContextStatus);
        }
    }
}
