using Infrastructure.Common.Context;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Messaging.MailDataContract;
using Infrastructure.Workflow.Client.Interface.Faxing;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Events;
using Pharmacy.DataContract.Communication;
using Pharmacy.DataContract.Enum;
using Pharmacy.Presentation.Container.Parameter;
using Pharmacy.Presentation.Module.Communications.Interface;
using Pharmacy.Presentation.PrismEvent;
using Pharmacy.Presentation.Module.Communications.Controllers.Interfaces;
using Pharmacy.Presentation.ViewModelService.Navigation;
using Pharmacy.Presentation.ViewportManager;
using Pharmacy.Presentation.Workflow;
using System;
using System.Collections.Generic;
using System.Linq;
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
        public ICommand MessagesContactsCommand { get; private set; }
        public ICommand MessagesNewFaxCommand { get; private set; }
        public ICommand MessagesEditCommand { get; private set; }
        public ICommand ToggleFolderVisibilityCommand { get; private set; }

        /// <summary>
        /// The module's compose view model, shown in the compose view's region of the mail view.
        /// </summary>
        public IComposeMessageViewModel ComposeViewModel => GetViewModelFactory<IComposeMessageViewModel>().Value;

        private bool _isComposeMessageOpen;
        private bool _isFoldersVisible = true;

        /// <summary>
        /// Whether the folders pane is shown; its toggle button hides and shows it.
        /// </summary>
        public bool IsFoldersVisible
        {
            get { return _isFoldersVisible; }
            private set
            {
                _isFoldersVisible = value;
                RaisePropertyChanged(() => IsFoldersVisible);
            }
        }

        /// <summary>
        /// Whether the compose view is shown: from its activation until it closes.
        /// </summary>
        public bool IsComposeMessageOpen
        {
            get { return _isComposeMessageOpen; }
            private set
            {
                _isComposeMessageOpen = value;
                RaisePropertyChanged(() => IsComposeMessageOpen);
            }
        }

        public MailViewModel(IInputContextSensitive inputContextSensitive, IUserContextSensitive userContextSensitive, Func<IMessagingController> messagingControllerFactory, Func<IWorkflowClientController> workflowClientControllerFactory, Func<IMessagingNotificationClient> notificationClientFactory, Func<IFaxingWorkflowProxy> faxingWorkflowProxyFactory)
            : base(inputContextSensitive, userContextSensitive, messagingControllerFactory, workflowClientControllerFactory, notificationClientFactory, faxingWorkflowProxyFactory)
        {
            InitCommands();
            MessagesContactsCommand = new DelegateCommand(ShowContacts);
            MessagesNewFaxCommand = new DelegateCommand(() => ComposeMessageViewModel.NewComposition(Account.Folders, null, null, null, null, null, null), () => Account != null);
            MessagesEditCommand = new DelegateCommand(() => OpenMessage(false), () => SelectedFolder?.SelectedMessage != null);
            ToggleFolderVisibilityCommand = new DelegateCommand(() => IsFoldersVisible = !IsFoldersVisible);
            LoadConfiguration();
            EventManager.Subscribe<ComposeMessageViewModelActivatedEvent>(e => IsComposeMessageOpen = true);
            EventManager.Subscribe<ComposeMessageViewModelClosedEvent>(e => IsComposeMessageOpen = false);
            EventManager.Subscribe<SendCommunicationMessageItemsEvent>(e => ComposeMessageItems(e.MessageItems, null), ThreadOption.UIThread, true, null);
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

        /// <summary>
        /// The picked message can also be edited or sent again.
        /// </summary>
        protected override void OnSelectedMessage(Events.AccountViewModelEvent.SelectedMessageEvent e)
        {
            base.OnSelectedMessage(e);
            ((DelegateCommand)MessagesEditCommand).RaiseCanExecuteChanged();
        }

        /// <summary>
        /// A communication started from another screen (StartCommunication) hands on its message items and message.
        /// </summary>
        public override NavigationResult RequestNavigate(NavigationRequestType requestType, ViewParameterCollection parameterCollection)
        {
            var result = base.RequestNavigate(requestType, parameterCollection);
            object messageItems, message;
            if (parameterCollection != null && parameterCollection.TryGetValue(CommunicationParameter.ParameterMessageItem, out messageItems))
            {
                parameterCollection.TryGetValue(CommunicationParameter.ParameterMessage, out message);
                ComposeMessageItems(messageItems as List<MessageItem>, message as CommunicationMessage?);
            }
            return result;
        }

        /// <summary>
        /// Opens the first message item in the compose view (the compose view holds one message): its recipient, cover
        /// page and document (the PDF, else the page images) as attachments.
        /// </summary>
        private void ComposeMessageItems(List<MessageItem> messageItems, CommunicationMessage? message)
        {
            var item = messageItems?.FirstOrDefault();
            if (item == null || Account == null)
            {
                return;
            }
            var files = item.File != null ? new List<byte[]> { item.File } : (item.StreamFiles ?? new List<System.IO.MemoryStream>()).Select(s => s.ToArray()).ToList();
            var attachments = files.Select(f => new AttachmentDataContract(f) { Name = item.DocumentName }).ToList();
            ComposeMessageViewModel.NewComposition(Account.Folders, null, null, attachments, item.RecipientNumber, item.RecipientName, item.FaxCoverPagePriority, message, item.CustomFaxCoverPage);
        }

        /// <summary>
        /// Opens the contacts (address book) popup; a picked contact starts a new fax in the compose view with its
        /// fax number and name as the recipient, as the compose view's own contacts button fills them.
        /// </summary>
        private void ShowContacts()
        {
            EventManager.Publish<ShowShellRibbonMenuSmartPopupEvent>(new ShowShellRibbonMenuSmartPopupEventWithResponseCallback<IPersonalContactDataModel>
            {
                Show = true,
                SmartPopupType = ShellRibbonMenuSmartPopupType.Contacts,
                ResponseCallback = response =>
                {
                    if (!response.IsCancelled && response.Value != null && Account != null)
                    {
                        ComposeMessageViewModel.NewComposition(Account.Folders, null, null, null, response.Value.FaxNumber, response.Value.DisplayName, null);
                    }
                }
            });
        }
    }
}
