/*
 * Maps workflow request names to factories that build UI message box view models, and passes
 * display and sent-notification requests to subscribers through multi-thread events. Both
 * registration methods fill one dictionary, either with a direct factory or with a resources
 * callback wrapped into a factory. GetUiMessageBox later looks up the factory by request name and
 * builds the message box. When a notification is present, it also makes the box's
 * ManageNotification callback send an acknowledgement back through the workflow context. The user
 * context and workflow provider dependencies are created on first use rather than in the
 * constructor.
 */
using Infrastructure.Client.Security;
using Infrastructure.Common.Event;
using Infrastructure.DataContract.Workflow;
using Infrastructure.DataContract.Workflow.Notification;
using Infrastructure.Workflow.Client.Interface;
using Pharmacy.DataContract.Common;
using Pharmacy.Presentation.Context;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.ViewModel;
using Pharmacy.Presentation.Workflow.Event;
using System;
using System.Collections.Generic;

namespace Pharmacy.Presentation.Workflow
{
    public class WorkflowMessageManager : IWorkflowMessageManager
    {
        public MultiThreadEvent<DisplayWorkflowMessageEventArgs> DisplayWorkflowMessageEvent { get; private set; }
        public MultiThreadEvent<Guid[]> ManageSentNotificationEvent { get; private set; }

        /// <summary>
        /// Lazy calls the supplied factory once, on the first read of UserContextManager, and
        /// returns that cached instance on every later read.
        /// </summary>
        private readonly Lazy<IUserContextManager> _userContextManagerFactory;
        protected IUserContextManager UserContextManager { get { return _userContextManagerFactory.Value; } }

        /// <summary>
        /// Same deferred pattern; GetUiMessageBox first triggers it when it looks up a workflow by
        /// id.
        /// </summary>
        private readonly Lazy<IWorkflowDataContextProvider> _workflowDataContextProviderFactory;
        protected IWorkflowDataContextProvider WorkflowDataContextProvider { get { return _workflowDataContextProviderFactory.Value; } }

        /// <summary>
        /// Holds one factory per request name, shared by both registration methods; whichever
        /// method registers a name first keeps it, and later registrations for that name are
        /// ignored without error.
        /// </summary>
        private readonly Dictionary<string, Func<IWorkflowDataContext, string, WorkflowNotification, UIMessageBoxViewModel>> _registeredUiMessageBoxViewModelFactories = new Dictionary<string, Func<IWorkflowDataContext, string, WorkflowNotification, UIMessageBoxViewModel>>();

        public WorkflowMessageManager(Func<IUserContextManager> userContextManagerFactory, Func<IWorkflowDataContextProvider> workflowDataContextProviderFactory)
        {
            // Neither factory delegate is invoked during construction; each runs only when its
            // dependency is first needed.
            _userContextManagerFactory = new Lazy<IUserContextManager>(userContextManagerFactory);
            _workflowDataContextProviderFactory = new Lazy<IWorkflowDataContextProvider>(workflowDataContextProviderFactory);

            // Created once here; the private setters leave no way to swap the events afterwards.
            DisplayWorkflowMessageEvent = new MultiThreadEvent<DisplayWorkflowMessageEventArgs>();
            ManageSentNotificationEvent = new MultiThreadEvent<Guid[]>();
        }

        #region IWorkflowMessageManager members
        public void RegisterUiMessageBoxViewModelFactory(string[] requestNames,
            Func<IWorkflowDataContext, string, WorkflowNotification, UIMessageBoxViewModel> uiMessageBoxViewModelFactory)
        {
            // The same factory instance is stored under every listed name that is not yet present.
            foreach (var requestName in requestNames)
            {
                if (!_registeredUiMessageBoxViewModelFactories.ContainsKey(requestName))
                {
                    _registeredUiMessageBoxViewModelFactories.Add(requestName, uiMessageBoxViewModelFactory);
                }
            }
        }

        public void RegisterUiMessageBoxResourcesFactory(string[] requestNames,
            ResourcesFactoryAction uiMessageResourcesFactory)
        {
            foreach (var requestName in requestNames)
            {
                if (!_registeredUiMessageBoxViewModelFactories.ContainsKey(requestName))
                {
                    // Wraps the resources callback into a factory of the shared shape, so
                    // GetUiMessageBox handles both registration kinds the same way.
                    _registeredUiMessageBoxViewModelFactories.Add(requestName, (w, r, n) =>
                        {
                            SoftwareLanguageDictionary resourceFrench;
                            SoftwareLanguageDictionary resourceEnglish;
                            // Resources are fetched each time the factory runs, not at
                            // registration; the French and English dictionaries come back as out
                            // parameters and feed MessageHelper.Convert.
                            uiMessageResourcesFactory(requestName, out resourceFrench, out resourceEnglish);
                            return MessageHelper.Convert(w, r, resourceFrench, resourceEnglish, n);
                        });
                }
            }
        }

        /// <summary>
        /// Builds no message box itself; it packages the request name, context and notification and
        /// raises DisplayWorkflowMessageEvent.
        /// </summary>
        public void DisplayMessage(string requestName, IWorkflowDataContext workflowDataContext, WorkflowNotification workflowNotification)
        {
            DisplayWorkflowMessageEvent.RaiseEvent(this, new DisplayWorkflowMessageEventArgs(requestName, workflowDataContext, workflowNotification));
        }

        /// <summary>
        /// Raise an event for displaying a message box contained in the UIMessageBoxViewModel object
        /// </summary>
        /// <param name="uiMessageBoxViewModel">The instance of UIMessageBoxViewModel containing message data and caller instance</param>
        /// <param name="workflowIdentifier">The workflow identifier to make a reference to the corresponding workflow</param>
        public void DisplayMessage(UIMessageBoxViewModel uiMessageBoxViewModel, Guid workflowIdentifier)
        {
            // Uses the second argument shape, where only WorkflowId and the ready view model are
            // set.
            DisplayWorkflowMessageEvent.RaiseEvent(this, new DisplayWorkflowMessageEventArgs(workflowIdentifier, uiMessageBoxViewModel));
        }

        public UIMessageBoxViewModel GetUiMessageBox(string requestName, Guid workflowInstanceId, Infrastructure.Workflow.Client.Interface.IWorkflowProxyBase moduleWorkflowProxy, WorkflowNotification workflowNotification)
        {
            // If no workflow matches the id, the null context makes the overload below return
            // null.
            var workflowDataContext = WorkflowDataContextProvider.FindWorkflow(workflowInstanceId);
            return GetUiMessageBox(requestName, workflowDataContext, moduleWorkflowProxy, workflowNotification);
        }

        public UIMessageBoxViewModel GetUiMessageBox(string requestName, IWorkflowDataContext workflowDataContext, Infrastructure.Workflow.Client.Interface.IWorkflowProxyBase moduleWorkflowProxy, WorkflowNotification workflowNotification)
        {
            // Validate workflow is valid & view matched with workflow name
            Func<IWorkflowDataContext, string, WorkflowNotification, UIMessageBoxViewModel> uiMessageBoxViewModelFactory;
            // Returns null instead of throwing when the context is missing, the request name is
            // null or empty, no factory is registered for it, or the registered factory is null.
            if (workflowDataContext == null || string.IsNullOrEmpty(requestName) ||
                !_registeredUiMessageBoxViewModelFactories.TryGetValue(requestName, out uiMessageBoxViewModelFactory) ||
                uiMessageBoxViewModelFactory == null)
            {
                return null;
            }
            // Check for predifined message
            if (workflowNotification == null)
            {
                // With no notification, the stash for this request name is retrieved on the
                // context before the factory runs; the returned value is not used here.
                workflowDataContext.RetrieveStash(requestName);
            }
            // The factory gets the notification as passed in, which may be null.
            var messageBox = uiMessageBoxViewModelFactory(workflowDataContext, requestName, workflowNotification);

            // To acknowledge the notification and put an action like NoWorkNeeded
            if (workflowNotification != null)
            {
                // Internal override to notify manage notification.  By default, client notification is a UI message box that is by default use to notify manage notification
                messageBox.ManageNotification = message =>
                    {
                        // Acknowledges the original notification: it reuses the notification's
                        // workflow instance id and notification id, sets an empty reason, and
                        // passes the callback's message as the response value.
                        var manageNotificationRequest = new WorkflowManageNotificationRequest()
                                                                {
                                                                    WorkflowInstanceId = workflowNotification.WorkflowInstanceId,
                                                                    DataContract = new WorkflowNotificationResponse<WorkflowMessage>()
                                                                    {
                                                                        NotificationId = workflowNotification.NotificationId,
                                                                        Reason = string.Empty,
                                                                        Action = WorkflowNotificationAction.Acknowledge,
                                                                        Value = message
                                                                    }
                                                                };
                        // Pre manage & manage notification
                        if (messageBox.PreManage != null)
                        {
                            // PreManage receives the request and the context before anything is
                            // sent; the request goes out only if
                            // SkipManageNotificationAfterPreManage is still false afterwards.
                            messageBox.PreManage(manageNotificationRequest, workflowDataContext);
                        }
                        if (!manageNotificationRequest.SkipManageNotificationAfterPreManage)
                        {
                            // Nothing this call returns is kept or awaited, so the callback
                            // finishes without waiting on it.
                            workflowDataContext.ManageNotificationAsync(manageNotificationRequest);
                        }
                    };
            }
            // Without a notification, the box keeps whatever ManageNotification the factory set.
            return messageBox;
        }

        public void ManageSentNotification(Guid[] messageId)
        {
            // The id array goes out unchanged as the event payload; no lookup or check happens
            // here.
            ManageSentNotificationEvent.RaiseEvent(this, messageId);
        }
        #endregion
    }
}
