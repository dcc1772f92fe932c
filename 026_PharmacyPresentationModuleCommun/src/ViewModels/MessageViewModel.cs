using Infrastructure.Common.Context;
using Infrastructure.DataContract.Communication.Common;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Messaging;
using Infrastructure.DataContract.Messaging.NotificationDataContract;
using Infrastructure.Workflow.Client.Interface.Faxing;
using Microsoft.Practices.Prism.Commands;
using Pharmacy.DataContract.Enum;
using Pharmacy.Presentation.Composite;
using Pharmacy.Presentation.Model;
using Pharmacy.Presentation.Module.Communications.Controllers.Interfaces;
using Pharmacy.Presentation.Module.Communications.Events;
using Pharmacy.Presentation.Module.Communications.Interface;
using Pharmacy.Presentation.Module.Communications.Models;
using Pharmacy.Presentation.PrismEvent;
using Pharmacy.Presentation.ViewModelService.Navigation;
using Pharmacy.Presentation.ViewportManager;
using Pharmacy.Presentation.Workflow;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Windows.Input;

namespace Pharmacy.Presentation.Module.Communications.ViewModels
{
    /// <summary>
    /// The behaviour shared by the mail view and the patient file's message view: the account and
    /// its folders, the selected folder's messages, and the ribbon's message commands (delete,
    /// patient link, action on a fax), which go through the confirmation popups to the controller.
    /// </summary>
    public abstract class MessageViewModel : CompositeViewModel, IViewModelNavigationService
    {
        #region Fields

        private readonly Func<IMessagingController> _messagingControllerFactory;
        private readonly Func<IMessagingNotificationClient> _notificationClientFactory;
        private IAccountViewModel _account;
        private IFolderViewModel _selectedFolder;
        /// <summary>
        /// Set when this view model opened a confirmation or patient popup, so that only it acts on
        /// the answer.
        /// </summary>
        private bool _isPopupRequested;

        #endregion

        #region Constructors

        protected MessageViewModel(IInputContextSensitive inputContextSensitive, IUserContextSensitive userContextSensitive, Func<IMessagingController> messagingControllerFactory, Func<IWorkflowClientController> workflowClientControllerFactory, Func<IMessagingNotificationClient> notificationClientFactory, Func<IFaxingWorkflowProxy> faxingWorkflowProxyFactory)
        {
            _messagingControllerFactory = messagingControllerFactory;
            _notificationClientFactory = notificationClientFactory;

            EventManager.Subscribe<PublishConfirmationEvent>(OnPublishConfirmation);
            EventManager.Subscribe<UpdatePatientLinkEvent>(OnUpdatePatientLink);
        }

        #endregion

        #region Properties

        public IMessagingController MessagingController => _messagingControllerFactory();

        public virtual bool IsShowingPatientMessages => false;

        public bool Loading { get; set; }

        public IAccountViewModel Account
        {
            get { return _account; }
            private set
            {
                _account = value;
                RaisePropertyChanged(() => Account);
            }
        }

        public IFolderViewModel SelectedFolder
        {
            get { return _selectedFolder; }
            set
            {
                _selectedFolder = value;
                RaisePropertyChanged(() => SelectedFolder);
                LoadFolderMessages(_selectedFolder);
            }
        }

        public ICommand DeleteMessageCommand { get; private set; }

        public ICommand RemovePatientLinkCommand { get; private set; }

        public ICommand AttachPatientCommand { get; private set; }

        public ICommand ApplyActionOnFaxCommand { get; private set; }

        public ICommand RefreshCommand { get; private set; }

        public ICommand MarkAsReadCommand { get; private set; }

        public ICommand MarkAsUnreadCommand { get; private set; }

        public ICommand SelectAllCommand { get; private set; }

        public ICommand SelectNoneCommand { get; private set; }

        public ICommand EmptyTrashCommand { get; private set; }

        #endregion

        #region Initialization

        protected void InitCommands()
        {
            DeleteMessageCommand = new DelegateCommand(() => ShowPopup(ShellRibbonMenuSmartPopupType.MessagesConfirmDelete), HasSelection);
            RemovePatientLinkCommand = new DelegateCommand(() => ShowPopup(ShellRibbonMenuSmartPopupType.MessagesConfirmRemovePatientLink), HasSelection);
            AttachPatientCommand = new DelegateCommand(() => ShowPopup(ShellRibbonMenuSmartPopupType.MessagesAttachPatient), HasSelection);
            ApplyActionOnFaxCommand = new DelegateCommand(ExecuteApplyActionOnFax, () => SelectedFolder?.SelectedMessage != null && SelectedFolder.SelectedMessage.IsInboundFax);
            RefreshCommand = new DelegateCommand(() => LoadFolderMessages(SelectedFolder), () => SelectedFolder != null);
            MarkAsReadCommand = new DelegateCommand(() => SelectedFolder.MarkSelectedAsRead(true), HasSelection);
            MarkAsUnreadCommand = new DelegateCommand(() => SelectedFolder.MarkSelectedAsRead(false), HasSelection);
            SelectAllCommand = new DelegateCommand(() => SelectedFolder.SelectAllMessages(), () => SelectedFolder != null);
            SelectNoneCommand = new DelegateCommand(() => SelectedFolder.DeselectAllMessages(), () => SelectedFolder != null);
            EmptyTrashCommand = new DelegateCommand(EmptyTrash, () => SelectedFolder != null && SelectedFolder.CanEmptyTrash());
        }

        /// <summary>
        /// Creates the account, which reads the folders, and selects its inbox.
        /// </summary>
        protected void LoadConfiguration()
        {
            var account = GetViewModelFactory<IAccountViewModel>().Value;
            account.MessagingController = MessagingController;
            account.MessagingErrorViewModel = GetViewModelFactory<IMessagingErrorViewModel>().Value;
            account.NotificationClient = _notificationClientFactory();
            account.IsShowingPatientMessages = IsShowingPatientMessages;
            account.CurrentEmailAddress = ViewModelFactory.UserContextManager.Current.UserName;
            account.SelectedFolderNameCallback = () => SelectedFolder?.FolderName;
            account.MessageTypeSelectedFolderCallback = () => SelectedFolder?.SelectedMessageType ?? MessageAbstract.MessageType.All;
            account.UpdateFolderAction = OnUpdateFolder;
            Subscribe<AccountViewModelEvent.SelectedMessageEvent>(account, OnSelectedMessage);
            Account = account;
        }

        #endregion

        #region Navigation

        public virtual NavigationResult RequestNavigate(NavigationRequestType requestType, ViewParameterCollection parameterCollection)
        {
            // The first normal navigation reads the folders and opens the inbox.
            if (requestType == NavigationRequestType.Normal && Account != null && !Account.Folders.Any())
            {
                if (Account.Load())
                {
                    SelectedFolder = Account.Folders.FirstOrDefault(f => SystemFolder.Is(f.FolderName, SystemFolder.InboxFolderName)) ?? Account.Folders.FirstOrDefault();
                }
            }
            return new NavigationResult(true);
        }

        public void AsyncRequestNavigate(NavigationRequestType requestType, ViewParameterCollection parameterCollection, Action<NavigationResult> navigationResultCallback)
        {
            navigationResultCallback?.Invoke(RequestNavigate(requestType, parameterCollection));
        }

        public override void OnLanguageChange(CultureInfo culture)
        {
            base.OnLanguageChange(culture);
            SelectedFolder?.Messages?.ToList().ForEach(m => m.ForceRaisePropertyChangedForLanguageChanged());
        }

        #endregion

        #region Private Methods

        private bool HasSelection()
        {
            return SelectedFolder != null && SelectedFolder.HasSelection();
        }

        private void ShowPopup(ShellRibbonMenuSmartPopupType popupType)
        {
            _isPopupRequested = true;
            EventManager.Publish(new ShowShellRibbonMenuSmartPopupEvent { Show = true, SmartPopupType = popupType });
        }

        private void ExecuteApplyActionOnFax()
        {
            var message = SelectedFolder.SelectedMessage;
            EventManager.Publish<ShowShellRibbonMenuSmartPopupEvent>(new ShowShellRibbonMenuSmartPopupEventWithDataAndResponseCallback<MessageAbstract, MessageStartCreateRxDataContract>
            {
                Show = true,
                SmartPopupType = ShellRibbonMenuSmartPopupType.MessagesApplyActionOnFax,
                AdditionalData = message,
                ResponseCallback = response =>
                {
                    // A fax handled for a patient is linked to that patient when asked for.
                    if (!response.IsCancelled && response.Value != null && response.Value.LinkToPatient)
                    {
                        MessagingController.UpdatePatientLink(new List<long> { message.Uid }, response.Value.PatientUniqueId, response.Value.PatientName);
                        LoadFolderMessages(SelectedFolder);
                    }
                }
            });
        }

        /// <summary>
        /// A message picked in one of the account's folders: the commands that act on the selection
        /// or on the folder are enabled again for it.
        /// </summary>
        protected virtual void OnSelectedMessage(AccountViewModelEvent.SelectedMessageEvent e)
        {
            foreach (var command in new[] { DeleteMessageCommand, RemovePatientLinkCommand, AttachPatientCommand, ApplyActionOnFaxCommand, RefreshCommand, MarkAsReadCommand, MarkAsUnreadCommand, SelectAllCommand, SelectNoneCommand, EmptyTrashCommand })
            {
                ((DelegateCommand)command).RaiseCanExecuteChanged();
            }
        }

        /// <summary>
        /// Empties the selected folder (the trash) on the server, then reads it again.
        /// </summary>
        private void EmptyTrash()
        {
            var folder = SelectedFolder;
            MessagingController.ClearFolder(folder.FolderName, response =>
            {
                folder.MessagingErrorViewModel?.RefreshResponse(response.Exception);
                LoadFolderMessages(folder);
            });
        }

        private void OnPublishConfirmation(PublishConfirmationEvent e)
        {
            if (!_isPopupRequested || e.Type != ConfirmationType.DeleteMessages)
            {
                return;
            }
            _isPopupRequested = false;
            SelectedFolder?.DeleteMessages();
        }

        private void OnUpdatePatientLink(UpdatePatientLinkEvent e)
        {
            if (!_isPopupRequested || SelectedFolder == null)
            {
                return;
            }
            _isPopupRequested = false;
            MessagingController.UpdatePatientLink(SelectedFolder.SelectedMessages.Select(m => m.Uid).ToList(), e.PatientUniqueId, e.PatientName);
            LoadFolderMessages(SelectedFolder);
        }

        private void OnUpdateFolder(UpdateFolderDataContract updateFolder)
        {
            var folder = Account?.Folders.FirstOrDefault(f => f.FolderName == updateFolder.Folder);
            if (folder != null)
            {
                LoadFolderMessages(folder);
            }
        }

        /// <summary>
        /// Reads the folder's messages (the active patient's when this view shows a patient's
        /// messages) and puts them, newest first, in the folder.
        /// </summary>
        private void LoadFolderMessages(IFolderViewModel folder)
        {
            if (folder == null)
            {
                return;
            }

            Action<GetFolderMessagesResponse> callback = response =>
            {
                folder.MessagingErrorViewModel?.RefreshResponse(response.Exception);
                if (response.Exception != null || response.MailHeaders == null)
                {
                    return;
                }
                folder.Messages = new ObservableCollection<MessageAbstract>(response.MailHeaders
                    .Select(h => new MessageAbstract(h, folder.SelectedMessageType, IsShowingPatientMessages))
                    .OrderByDescending(m => m.Date));
                ((DelegateCommand)EmptyTrashCommand).RaiseCanExecuteChanged();
            };

            var activePatient = ViewModelFactory.ApplicationContext.ActivePatient;
            if (IsShowingPatientMessages && activePatient != null)
            {
                callback(MessagingController.GetPatientMessages(activePatient.UniqueId));
            }
            else
            {
                MessagingController.GetFolderMessages(folder.FolderName, callback);
            }
        }

        #endregion

        #region FolderComparer

        /// <summary>
        /// Orders the folders: the system folders first in their own order (inbox, trash, drafts,
        /// sent, outbox), then the user's folders by name.
        /// </summary>
        public class FolderComparer : IComparer<IFolderViewModel>
        {
            public int Compare(IFolderViewModel x, IFolderViewModel y)
            {
                var xIndex = Array.FindIndex(SystemFolder.SystemFolders, f => SystemFolder.Is(x.FolderName, f));
                var yIndex = Array.FindIndex(SystemFolder.SystemFolders, f => SystemFolder.Is(y.FolderName, f));
                if (xIndex >= 0 || yIndex >= 0)
                {
                    // A system folder comes before a user folder (-1 is read as last).
                    return (xIndex < 0 ? int.MaxValue : xIndex).CompareTo(yIndex < 0 ? int.MaxValue : yIndex);
                }
                return string.Compare(x.FolderName, y.FolderName, StringComparison.CurrentCultureIgnoreCase);
            }
        }

        #endregion
    }
}
