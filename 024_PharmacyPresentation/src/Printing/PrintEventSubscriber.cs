using System;
using System.Collections.Generic;
using Infrastructure.Common.Context;
using Infrastructure.DataContract;
using Infrastructure.Image;
using Infrastructure.Workflow.Client.Interface;
using CommonServiceLocator;
using Pharmacy.DataContract.Workflow;
using Pharmacy.Presentation.Context;
using Pharmacy.Presentation.Workflow.Event;
using Pharmacy.Presentation.PrismEvent;
using System.Collections.Concurrent;
using Infrastructure.WPF.PrismEvent;
using Microsoft.Practices.Prism.Events;

namespace Pharmacy.Presentation.Printing
{
    /// <summary>
    /// Provides access to several print-related events
    /// </summary>
    public class PrintEventSubscriber : IPrintEventSubscriber
    {
        /// <summary>
        /// Events are received on the publisher thread through the filter below, and batch printing
        /// events arrive through the same manager.
        /// </summary>
        private readonly IEventManager _eventManager;
        /// <summary>
        /// Application Context of Presentation Module
        /// </summary>
        private readonly IApplicationContext _applicationContext;

        /// <summary>
        /// Dictionary to pair workflowinstance id and data context id that initiate a print
        /// </summary>
        private readonly Dictionary<Guid, Guid> _workflowDataContracts = new Dictionary<Guid, Guid>();

        /// <summary>
        /// Initializes a new instance of the <see cref="PrintEventSubscriber"/> class.
        /// </summary>
        /// <param name="eventManager">The event manager.</param>
        public PrintEventSubscriber(IEventManager eventManager)
        {                    
            // The application context is fetched once here, and the filter reads it later to find
            // the active workflow.
            _applicationContext = ServiceLocator.Current.GetInstance<IApplicationContext>();
            _eventManager = eventManager;
            // The filter runs on the publisher thread before the handler. The true argument is
            // passed to Prism's Subscribe as keepSubscriberReferenceAlive.
            _eventManager.Subscribe<WorkflowNotificationEvent>(OnReceiveWorkflowNotificationEvent, ThreadOption.PublisherThread, true,NotificationEventFilter);
            _eventManager.Subscribe<BatchPrintingEvent>(OnWorkflowBatchEvent);
        }

        /// <summary>
        /// Gets the CurrentApplicationContext, gets the Application Context of Presentation Module.
        /// </summary>
        private IApplicationContext CurrentApplicationContext 
        {
            get { return _applicationContext; }
        }

        /// <summary>
        /// Filters the notification event.
        /// </summary>
        /// <param name="workflowEvent">The workflow event.</param>
        /// <returns>true if the event concerns a tracked or the active workflow.</returns>
        private bool NotificationEventFilter(WorkflowNotificationEvent workflowEvent)
        {
            // Events with no contract or no workflow are dropped rather than raising an error.
            if (workflowEvent == null || workflowEvent.DataContract == null)
                return false;

            WorkflowDataContract activeWorkflow = workflowEvent.DataContract.Workflow;
            if (activeWorkflow == null || CurrentApplicationContext == null)
            return false;

            // A workflow instance that is already tracked passes even when there is no working
            // user.
            if (this._workflowDataContracts.ContainsKey(activeWorkflow.WorkflowInstanceId))
            {
                return true;
            }

            // An untracked event passes only if it has a working user and belongs to the active
            // workflow instance.
            if (workflowEvent.DataContract.WorkingUser == null)
            return false;

            return CurrentApplicationContext.ActiveWorkflow != null && activeWorkflow.WorkflowInstanceId == CurrentApplicationContext.ActiveWorkflow.InstanceId;
        }

        /// <summary>
        /// Handler when on receive workflow notification event
        /// </summary>
        /// <param name="workflowEvent"></param>
        public void OnReceiveWorkflowNotificationEvent(WorkflowNotificationEvent workflowEvent)
        {
        }

        /// <summary>
        /// Handler when a batch printing event is received.
        /// </summary>
        /// <param name="batchPrintEvent">The batch printing event.</param>
        private void OnWorkflowBatchEvent(BatchPrintingEvent batchPrintEvent)
        {            
        }
    }
}
