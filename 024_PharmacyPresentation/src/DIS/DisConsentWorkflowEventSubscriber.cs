/*
 * Subscribes, when constructed, to workflow notification events delivered on the UI thread, and
 * admits only those that belong to the workflow currently active in the application context. The
 * Unity container and the application context are pulled from the global service locator instead
 * of being passed in. Both must therefore be registered before this constructor runs.
 */
using Infrastructure.DataContract;
using CommonServiceLocator;
using Unity;
using Infrastructure.WPF.PrismEvent;
using Pharmacy.Presentation.Context;
using Pharmacy.Presentation.Workflow.Event;
using Microsoft.Practices.Prism.Events;
using Pharmacy.DataContract;

namespace Pharmacy.Presentation.DIS
{
    public class DisConsentWorkflowEventSubscriber
    {
        private readonly IEventManager _eventManager;
        private readonly IApplicationContext _applicationContext;
        private readonly IUnityContainer _container;

        public DisConsentWorkflowEventSubscriber(IEventManager eventManager)
        {
            _container = ServiceLocator.Current.GetInstance<IUnityContainer>();
            _applicationContext = ServiceLocator.Current.GetInstance<IApplicationContext>();
            _eventManager = eventManager;
            _eventManager.Subscribe<WorkflowNotificationEvent>(OnReceiveWorkflowNotificationEvent, ThreadOption.UIThread, false, WorkflowNotificationEventFilter);
        }

        public bool WorkflowNotificationEventFilter(WorkflowNotificationEvent workflowEvent)
        {
            // With no active workflow nothing can match, so every event is dropped.
            if (_applicationContext.ActiveWorkflow == null)
                return false;

            // Events missing their data contract, workflow or working user are rejected first, so
            // the instance-id comparison below never dereferences null.
            if (workflowEvent == null || workflowEvent.DataContract == null || workflowEvent.DataContract.Workflow == null || workflowEvent.DataContract.WorkingUser == null)
                return false;

            // Matching is done only on the workflow instance id.
            return (_applicationContext.ActiveWorkflow.InstanceId == workflowEvent.DataContract.Workflow.WorkflowInstanceId);
        }

        public void OnReceiveWorkflowNotificationEvent(WorkflowNotificationEvent workflowEvent)
        {
        }
    }
}
