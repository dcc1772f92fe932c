/*
 * Listens for workflow events for the current user's tenant and republishes each one through
 * OnWorkflowEvent, paired with the matching workflow data context. InitializeCore creates the
 * receive command and subscribes with it. Uninitialize unsubscribes that same command, so it
 * depends on InitializeCore having run first.
 */
using System;

using Infrastructure.Common.Notification;
using Infrastructure.DataContract.Workflow;
using Infrastructure.Client.Security;
using Infrastructure.Workflow.Client;
using Infrastructure.Workflow.Client.Command;
using Infrastructure.Workflow.Client.Enum;
using Infrastructure.Workflow.Client.Interface;
using ReceiveWorkflowCommand = Infrastructure.Workflow.Client.Command.ReceiveWorkflowCommand;

using Unity;

using Pharmacy.Presentation.Module.Prescription.Interface;

namespace Pharmacy.Presentation.Module.Prescription.Proxy
{
    public class ModulePrescriptionProxy : WorkflowProxyBase, IModulePrescriptionProxy
    {
        #region Private Members

        /// <summary>
        /// The injected factory is wrapped in a Lazy, so the provider is created only on first use:
        /// the first event that arrives while a listener is attached. Lazy's default mode makes
        /// that creation thread-safe.
        /// </summary>
        private readonly Lazy<IWorkflowDataContextProvider> _workflowDataContextProviderFactory;

        /// <summary>
        /// Kept so that Uninitialize can unsubscribe the exact command instance that was
        /// subscribed.
        /// </summary>
        private ReceiveWorkflowCommand _workflowEventReceiveCommand;

        #endregion

        #region Properties

        private IWorkflowDataContextProvider WorkflowDataContextProvider
        {
            get { return _workflowDataContextProviderFactory.Value; }
        }

        #endregion

        #region Event

        public event Action<object, WorkflowEventArgs> OnWorkflowEvent;

        #endregion

        #region CTOR

        [InjectionConstructor]
        public ModulePrescriptionProxy(Func<IUserContextManager> userContextManagerFactory,
                                       Func<IWorkflowClientProxy> clientProxyFactory,
                                       Func<IWorkflowDataContextProvider> workflowDataContextProviderFactory)
            : base(userContextManagerFactory, clientProxyFactory)
        {
            _workflowDataContextProviderFactory = new Lazy<IWorkflowDataContextProvider>(workflowDataContextProviderFactory);
        }

        #endregion

        #region IWorkflowProxyBase

        public override void InitializeCore()
        {
            _workflowEventReceiveCommand = new ReceiveWorkflowCommand(ReceiveWorkflowCommandType.Event, UserContextManager.Current.TenantId);

            WorkflowClientProxy.Subscribe<WorkflowEvent>(_workflowEventReceiveCommand, WorkflowEvent);
        }

        /// <summary>
        /// Returns early when there are no listeners, which skips the FindWorkflow lookup.
        /// Otherwise the event's InstanceId selects the data context that is sent along with it.
        /// </summary>
        private void WorkflowEvent(WorkflowEvent workflowEvent)
        {
            if (OnWorkflowEvent == null)
                return;

            var args = new WorkflowEventArgs(workflowEvent, WorkflowDataContextProvider.FindWorkflow(workflowEvent.InstanceId));

            OnWorkflowEvent(this, args);
        }

        protected void Uninitialize()
        {
            WorkflowClientProxy.Unsubscribe(_workflowEventReceiveCommand);
        }

        #endregion
    }
}
