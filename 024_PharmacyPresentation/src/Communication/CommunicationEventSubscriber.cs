/*
 * Listens for workflow notification events and accepts only those about the current user's active
 * workflow. The constructor resolves the application context from the service locator and then
 * subscribes the handler, passing NotificationEventFilter as the filter for that subscription.
 */
using System;
using Microsoft.Practices.Prism.Events;
using CommonServiceLocator;
using Pharmacy.Presentation.Context;
using Infrastructure.WPF.PrismEvent;
using Pharmacy.Presentation.Workflow.Event;
using Pharmacy.DataContract.Workflow;
using Pharmacy.DataContract;
using Pharmacy.Presentation.Controller;

namespace Pharmacy.Presentation.Communication
{
    public class CommunicationEventSubscriber
    {
        private readonly IApplicationContext _applicationContext;
        readonly IEventManager _eventManager;

        public CommunicationEventSubscriber(IEventManager eventManager)
        {
            // The context is resolved once here, and every later filter check uses this same
            // instance.
            _applicationContext = ServiceLocator.Current.GetInstance<IApplicationContext>();
            _eventManager = eventManager;
            _eventManager.Subscribe<WorkflowNotificationEvent>(OnReceiveWorkflowNotificationEvent, ThreadOption.PublisherThread, true, NotificationEventFilter);
        }

        private IApplicationContext CurrentApplicationContext
        {
            get { return _applicationContext; }
        }



        /// <summary>
        /// Returns false as soon as the event, its contract, workflow, context, working user or
        /// active workflow is missing. Returns true only when the working user's UniqueId equals
        /// the active user's UserUid and the WorkflowInstanceId equals the active workflow's
        /// InstanceId.
        /// </summary>
        private bool NotificationEventFilter(WorkflowNotificationEvent workflowEvent)
        {
            if (workflowEvent == null || workflowEvent.DataContract == null) return false;
            WorkflowDataContract workflow = workflowEvent.DataContract.Workflow;
            if (workflow == null || CurrentApplicationContext == null) return false;
            if (workflowEvent.DataContract.WorkingUser == null) return false;
            if (workflowEvent.DataContract.WorkingUser.UniqueId != CurrentApplicationContext.ActiveUser.UserUid) return false;
            if (CurrentApplicationContext.ActiveWorkflow == null) return false;
            if (workflow.WorkflowInstanceId != CurrentApplicationContext.ActiveWorkflow.InstanceId) return false;

            return true;
        }

        public void OnReceiveWorkflowNotificationEvent(WorkflowNotificationEvent workflowEvent)
        {

        }
   

    }
}
