/*
 * Base for a master workflow that owns a set of slave workflows and a notification pool shared
 * with them. The constructors only create the slave dictionary and the event handlers. The pool is
 * built when the workflow is created; its added and removed events are then forwarded to this
 * workflow's handlers and its exceptions are logged. The closable flag follows the slave
 * dictionary: a master is closable only while the base allows it and no slaves remain. A finished
 * slave is removed before the slave-completed event is raised, and the master's own completion
 * tells the pool to exit.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using Infrastructure.Common.Node;
using Infrastructure.DataContract.Interface;
using Infrastructure.DataContract.Workflow;
using Infrastructure.DataContract.Workflow.Notification;
using Infrastructure.Interface;
using Infrastructure.Server.InputContextParameters;

namespace Infrastructure.Workflow.Interfaces.Workflow
{
    public abstract class MasterWorkflowBase : WorkflowBase, IMasterWorkflow
    {
        /// <summary>
        /// Keyed by slave instance id; each id can be present only once.
        /// </summary>
        public ConcurrentDictionary<Guid, ISlaveWorkflow> Slaves { get; set; }
        public WorkflowEventHandler<EventArguments.WorkflowSlaveEventArgs> WorkflowSlaveCompletedEvent { get; private set; }

        public IWorkflowNotificationPool NotificationPool { get; private set; }
        public WorkflowEventHandler<WorkflowNotificationAddedEventArgs> NotificationAddedEvent { get; private set; }
        public WorkflowEventHandler<WorkflowNotificationRemovedEventArgs> NotificationRemovedEvent { get; private set; }

        /// <summary>
        /// Serializes the raising of the slave-completed event across concurrent slave completions.
        /// </summary>
        private readonly object _lockRemoveSlaveWorkflow = new object();

        private IInputContextParameter InputContextParameter { get; set; }

        protected MasterWorkflowBase(ApplicationNodeParameters nodeParameters, Func<IApplicationLogger> applicationLogger, Func<IWorkflowProgressService> workflowProgressServiceFactory, IWorkflowDefinition workflowDefinition, string activityResource, string keyName = null)
			: base(nodeParameters, applicationLogger, workflowProgressServiceFactory, workflowDefinition, activityResource, keyName)
        {
            Initialize();
        }

        protected MasterWorkflowBase(ApplicationNodeParameters nodeParameters, Func<IApplicationLogger> applicationLogger, Func<IWorkflowProgressService> workflowProgressServiceFactory, IWorkflowDefinition workflowDefinition, System.Activities.Activity activity, string keyName = null)
            : base(nodeParameters, applicationLogger, workflowProgressServiceFactory, workflowDefinition, activity, keyName)
        {
            Initialize();
        }

		private void Initialize()
        {
            Slaves = new ConcurrentDictionary<Guid, ISlaveWorkflow>();
            WorkflowSlaveCompletedEvent = new WorkflowEventHandler<EventArguments.WorkflowSlaveEventArgs>();
            NotificationAddedEvent = new WorkflowEventHandler<WorkflowNotificationAddedEventArgs>();
            NotificationRemovedEvent = new WorkflowEventHandler<WorkflowNotificationRemovedEventArgs>();
        }

        /// <summary>
        /// Created lazily and then reused; the user id is refreshed from the active user context on
        /// every call, so it follows the current user.
        /// </summary>
        public IInputContextParameter GetInputContextParameter()
        {
            if (InputContextParameter == null)
                InputContextParameter = new InputContextParameter();
            if (ActiveUserContext != null)
                InputContextParameter.UserUniqueId = ActiveUserContext.UserUid;
            return InputContextParameter;
        }

        public bool AddSlaveWorkflow(Guid instanceId, ISlaveWorkflow instance)
        {
            // Read before adding: after TryAdd the count is non-zero, so the override would report
            // false and the flag change below would never happen.
            var isMasterWorkflowClosable = IsWorkflowClosable;

            if (Slaves.TryAdd(instanceId, instance))
            {
                // The slave is given the master's pool; NotificationPool is only set in
                // OnWorkflowCreated and is null before that.
                instance.SetNotificationPool(NotificationPool);
                OnAddSlaveWorkflow(instance);

                if (isMasterWorkflowClosable && Slaves.Count > 0)
                {
                    ChangeWorkflowFlag(Infrastructure.DataContract.Enum.WorkflowFlag.IsClosable, false);
                }

                return true;
            }
            // A duplicate instance id changes nothing and returns false.
            return false;
        }

        public bool RemoveSlaveWorkflow(Guid instanceId, out ISlaveWorkflow instance)
        {
            if (Slaves.TryRemove(instanceId, out instance))
            {
                OnRemoveSlaveWorkflow(instance);

                // IsWorkflowClosable now sees the reduced count, so the flag is set back only when
                // the last slave leaves and the base also allows closing.
                if (IsWorkflowClosable)
                {
                    ChangeWorkflowFlag(Infrastructure.DataContract.Enum.WorkflowFlag.IsClosable, true);
                }

                return true;
            }
            return false;
        }

        protected override Guid GetMasterWorkflowInstanceId()
        {
            return InstanceId;
        }

        protected virtual IWorkflowNotificationPool CreateNotificationPool()
        {
            // Requires ActiveUserContext to be set; its tenant id is cast to int.
            return new Notifications.InteractiveWorkflowNotificationPool((int)ActiveUserContext.TenantId, InstanceId);
        }

        protected override void OnWorkflowCreated()
        {
            base.OnWorkflowCreated();
            // The master's own instance id is stored as the master instance id, matching
            // GetMasterWorkflowInstanceId.
            WorkflowInfo = new WorkflowInfo { UniqueId = Guid.Empty, MasterWorkflowInstanceId = InstanceId, Priority = Priority, MasterWorkflowType = WorkflowType };
            WfApplication.Extensions.Add(WorkflowInfo);

            NotificationPool = CreateNotificationPool();
            // The lambdas forward to this workflow's handlers, so subscribers see the pool's
            // events with the pool as the sender.
            NotificationPool.NotificationAddedEvent.Event += (sender, e) => NotificationAddedEvent.Raise(sender, e);
            NotificationPool.NotificationRemovedEvent.Event += (sender, e) => NotificationRemovedEvent.Raise(sender, e);
            NotificationPool.ExceptionEvent.Event += OnNotificationExceptionEvent;

            SetNotificationPool(NotificationPool);
        }

        protected void OnNotificationExceptionEvent(object sender, WorkflowNotificationExceptionEventArgs e)
        {
            LogToDiagnostic(new Common.Exception.WorkflowNotificationException(null, "An error occured in the Notification Pool.", new Exceptions.WorkflowException(e.Exception, WorkflowType, InstanceId, Guid.Empty, new List<System.Activities.Tracking.TrackingRecord>())), Infrastructure.DataContract.Enum.ErrorCode.WorkflowNotificationPoolError);
        }

        protected override void OnWorkflowCompleted(EventArguments.WorkflowCompleteEventArgs args)
        {
            // Set before the base completion handling so that the pool is told to stop first.
            NotificationPool.Exit = true;
            base.OnWorkflowCompleted(args);
        }

        public virtual void HandleWorkingDataContractChanged(MasterWorkflowDataContractChangeType changeType, Object changedData)
        {

        }

        public virtual void HandleCustomActionChanged(Object data)
        {

        }

        public override bool IsWorkflowClosable
        {
            get
            {
                // Example: with the base closable and two slaves this gives false; with zero
                // slaves it gives true.
                return base.IsWorkflowClosable && Slaves.Count == 0;
            }
        }

        protected override void SetIsClosableFlag(bool isClosable)
        {
            // Any request to mark the workflow closable becomes false while slaves exist.
            ChangeWorkflowFlag(Infrastructure.DataContract.Enum.WorkflowFlag.IsClosable, isClosable && Slaves.Count == 0);
        }

        protected virtual void OnAddSlaveWorkflow(IWorkflow workflow)
        {
        }

        protected virtual void OnRemoveSlaveWorkflow(IWorkflow workflow)
        {
        }

        public virtual void ProcessSlaveWorkflowComplete(EventArguments.WorkflowSlaveEventArgs workflowSlaveEventArgs)
        {
            ISlaveWorkflow slaveWorkflow;
            // The return value is ignored, so the event is raised even if the slave was already
            // removed.
            RemoveSlaveWorkflow(workflowSlaveEventArgs.Workflow.InstanceId, out slaveWorkflow);
            lock (_lockRemoveSlaveWorkflow)
            {
                WorkflowSlaveCompletedEvent.Raise(this, workflowSlaveEventArgs);
            }
        }

        public virtual IWorkflowContextParameter GetWorkflowContextParameter(WorkflowType workflowType)
        {
            // By default no context parameter is supplied; subclasses return one per workflow
            // type.
            return null;
        }
    }
}
