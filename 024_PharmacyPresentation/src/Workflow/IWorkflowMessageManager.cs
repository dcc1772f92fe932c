/*
 * Contract for building and showing workflow message boxes. Factories are registered by request
 * name, and DisplayMessage and GetUiMessageBox take the same request names. Two multi-thread
 * events are exposed for displayed messages and sent notifications.
 */
using Infrastructure.Common.Event;
using Infrastructure.DataContract.Workflow.Notification;
using Infrastructure.Workflow.Client.Interface;
using Pharmacy.Presentation.ViewModel;
using Pharmacy.Presentation.Workflow.Event;
using System;

namespace Pharmacy.Presentation.Workflow
{
    /// <summary>
    /// Both dictionaries are out parameters, so every implementation must assign each before
    /// returning.
    /// </summary>
    public delegate void ResourcesFactoryAction(string request, out Pharmacy.DataContract.Common.SoftwareLanguageDictionary a, out Pharmacy.DataContract.Common.SoftwareLanguageDictionary b);

    public interface IWorkflowMessageManager
    {
        /// <summary>
        /// Takes an array of request names, so one factory can serve several requests in one call.
        /// </summary>
        void RegisterUiMessageBoxViewModelFactory(string[] requestNames, Func<IWorkflowDataContext, string, WorkflowNotification, UIMessageBoxViewModel> uiMessageBoxViewModelFactory);

        void RegisterUiMessageBoxResourcesFactory(string[] requestNames, ResourcesFactoryAction uiMessageResourcesFactory);

        void DisplayMessage(string requestName, IWorkflowDataContext workflowDataContext, WorkflowNotification workflowNotification);

        void DisplayMessage(UIMessageBoxViewModel uiMessageBoxViewModel, Guid workflowIdentifier);

        MultiThreadEvent<DisplayWorkflowMessageEventArgs> DisplayWorkflowMessageEvent { get; }

        MultiThreadEvent<Guid[]> ManageSentNotificationEvent { get; }

        /// <summary>
        /// The overloads differ only in identifying the workflow by instance id or by its data
        /// context.
        /// </summary>
        UIMessageBoxViewModel GetUiMessageBox(string requestName, Guid workflowInstanceId, IWorkflowProxyBase moduleWorkflowProxy, WorkflowNotification workflowNotification);

        UIMessageBoxViewModel GetUiMessageBox(string requestName, IWorkflowDataContext workflowDataContext, IWorkflowProxyBase moduleWorkflowProxy, WorkflowNotification workflowNotification);

        void ManageSentNotification(Guid[] messageId);
        
    }
}
