using Infrastructure.Common.Context;
using Infrastructure.DataContract.Common;
using Infrastructure.Workflow.Client.Interface.Faxing;
using Pharmacy.Presentation.Module.Communications.Controllers.Interfaces;
using Pharmacy.Presentation.Workflow;
using System;
using System.Windows.Input;

namespace Pharmacy.Presentation.Module.Communications.ViewModels
{
    /// <summary>
    /// View model of the mail view (fax review): the shared message behaviour, its commands
    /// registered for the fax review buttons, and opening a message in the compose view.
    /// </summary>
    public class MailViewModel : MessageViewModel
    {
        public ICommand MessagesDeleteCommand { get { return DeleteMessageCommand; } }
        public ICommand MessagesRemovePatientLinkCommand { get { return RemovePatientLinkCommand; } }
        public ICommand MessagesAttachPatientCommand { get { return AttachPatientCommand; } }
        public ICommand MessagesApplyActionOnFaxCommand { get { return ApplyActionOnFaxCommand; } }

        public MailViewModel(IInputContextSensitive inputContextSensitive, IUserContextSensitive userContextSensitive, Func<IMessagingController> messagingControllerFactory, Func<IWorkflowClientController> workflowClientControllerFactory, Func<IMessagingNotificationClient> notificationClientFactory, Func<IFaxingWorkflowProxy> faxingWorkflowProxyFactory)
            : base(inputContextSensitive, userContextSensitive, messagingControllerFactory, workflowClientControllerFactory, notificationClientFactory, faxingWorkflowProxyFactory)
        {
            InitCommands();
            LoadConfiguration();
            this.RegisterCommands(this, ButtonCommandContext.Messages);
        }

        /// <summary>
        /// Opens the selected message in the compose view (a draft to finish, or a fax to send
        /// again when isResend is set).
        /// </summary>
        public void OpenMessage(bool isResend)
        {
            if (SelectedFolder?.SelectedMessage == null)
            {
                return;
            }
            ComposeMessageViewModel.Activate(SelectedFolder, Account.Folders, null, isResend);
        }
    }
}
