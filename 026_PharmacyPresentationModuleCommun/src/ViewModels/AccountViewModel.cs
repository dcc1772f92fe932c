/*
 * Builds the list of folder view models for one mail account and keeps it current from push
 * notifications. Load subscribes to folder-created events and then calls LoadFolder. LoadFolder
 * fetches folder names from the messaging controller, adds a Drafts folder if none is listed, and
 * inserts each name into a sorted collection. Outside patient-message mode it then subscribes the
 * account address and the fax account to notifications, either at once on a worker thread or when
 * the client later connects. HandleMessageDataCallback dispatches each notification by type,
 * merging new messages into folders on the UI thread. The add-folder command stays disabled from
 * publishing a tagged request until a FolderCreatedEvent with that tag comes back.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Threading;
using Infrastructure.Common.Exception;
using Infrastructure.DataContract;
using Infrastructure.DataContract.Communication.Common;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Messaging;
using Infrastructure.DataContract.Messaging.NotificationDataContract;
using Infrastructure.DataContract.Messaging.SecureMail;
using Microsoft.Practices.Prism.Commands;
using Pharmacy.Presentation.Container;
using Pharmacy.Presentation.Module.Communications.Controllers.Interfaces;
using Pharmacy.Presentation.Module.Communications.Events;
using Pharmacy.Presentation.Module.Communications.Interface;
using Pharmacy.Presentation.Module.Communications.Models;
using Pharmacy.Presentation.PrismEvent;

namespace Pharmacy.Presentation.Module.Communications.ViewModels
{
    public class AccountViewModel : ContainerViewModel, IAccountViewModel
    {
        #region Fields

        /// <summary>
        /// Appended to by InsertFolderInOrder and then replaced through the Folders setter with a
        /// sorted copy, so views must bind to Folders and not keep the old instance.
        /// </summary>
        private ObservableCollection<IFolderViewModel> _folders = new ObservableCollection<IFolderViewModel>();
        private string _currentEmailAddress;
        private bool _userIsConnected;
        /// <summary>
        /// Tag of the add-folder request still waiting for its FolderCreatedEvent; null means none
        /// is pending, which is what enables AddFolderToGroupCommand.
        /// </summary>
        private Guid? _currentTag;

        // Separated FAX Folder from Account
        private const string FaxAccount = "fax";

        private Visibility _headerVisibility;
        private Visibility _addFolderButtonVisibility;

        #endregion Fields

        #region Public Fields

        public IMessagingController MessagingController { get; set; }

        public IMessagingErrorViewModel MessagingErrorViewModel { get; set; }

        public IMessagingNotificationClient NotificationClient { get; set; }

        /// <summary>
        /// Invoked for UpdateFolder notifications, for flag changes that include Deleted, and after
        /// the notification connection comes back.
        /// </summary>
        public Action<UpdateFolderDataContract> UpdateFolderAction { get; set; }

        /// <summary>
        /// Called after every replacement of Folders, which happens once per InsertFolderInOrder
        /// call.
        /// </summary>
        public Action FolderAdded { get; set; }

        /// <summary>
        /// Decides which non-inbox folder receives new-message fetches and which folder is
        /// refreshed on reconnect.
        /// </summary>
        public Func<string> SelectedFolderNameCallback { get; set; }

        public Func<MessageAbstract.MessageType> MessageTypeSelectedFolderCallback { get; set; }

        public DelegateCommand AddFolderToGroupCommand { get; private set; }

        public bool IsShowingPatientMessages { get; set; }
        #endregion Public Fields

        #region Constructor

        public AccountViewModel() : base(typeof(AccountViewModel).Name)
        {
            // Commands
            AddFolderToGroupCommand = new DelegateCommand(AddFolderToGroupCommandExecute, AddFolderToGroupCommandCanExecute);
            // The add-folder button starts hidden; something outside this class has to set it
            // visible.
            AddFolderButtonVisibility = Visibility.Collapsed;
        }

        #endregion Constructor

        #region Base Methods

        /// <summary>
        /// Subscribing before loading lets a FolderCreatedEvent that arrives during the load still
        /// clear a pending tag. Returns false when folders could not be fetched.
        /// </summary>
        public bool Load()
        {
            EventManager.Subscribe<FolderCreatedEvent>(e => { FolderCreated(e.Tag); });

            return LoadFolder();
        }

        #endregion Base Methods

        private bool LoadFolder()
        {
            var foldersResponse = this.MessagingController.GetFolders();
            // A null response returns false without touching the error view model, so any earlier
            // error stays displayed.
            if (foldersResponse == null)
            {
                // No folders. We will need a new error since this is quite different from an exception
                return false;
            }
            // Passing a null exception clears the error display; a non-null one shows it and
            // aborts the load.
            this.MessagingErrorViewModel.RefreshResponse(foldersResponse.Exception);
            if (foldersResponse.Exception != null)
            {
                return false;
            }
            // Make sure there is always a Drafts folder
            if (!foldersResponse.Folders.Any(i => i.Equals(SystemFolder.DraftsFolderName, StringComparison.InvariantCultureIgnoreCase)))
            {
                foldersResponse.Folders.Add(SystemFolder.DraftsFolderName);
            }

            // Each insert re-sorts the whole collection, so n folders produce n sorts and n
            // FolderAdded calls.
            foreach (var folderItem in foldersResponse.Folders)
            {
                InsertFolderInOrder(folderItem, CurrentEmailAddress);
            }

            // Patient-message mode never subscribes to push notifications, so its folders only
            // change on explicit reloads.
            if (!IsShowingPatientMessages)
            {
                if (NotificationClient.IsConnected)
                {
                    // Subscriptions run on a worker thread, so HandleMessageDataCallback can be
                    // invoked off the UI thread; that is why folder updates go through the
                    // dispatcher.
                    var th = new Thread(() =>
                    {
                        NotificationClient.SubscribeToSecureMessagingNotification(
                            ViewModelFactory.UserContextManager.Current.TenantId,
                            CurrentEmailAddress,
                            HandleMessageDataCallback);

                        NotificationClient.SubscribeToSecureMessagingNotification(
                            ViewModelFactory.UserContextManager.Current.TenantId,
                            FaxAccount,
                            HandleMessageDataCallback);
                    });
                    th.Start();
                }
                else
                {
                    // Defers both subscriptions until the client raises
                    // NotificationClientConnectEvent.
                    EventManager.Subscribe<NotificationClientConnectEvent>(e =>
                    {
                        NotificationClient.SubscribeToSecureMessagingNotification(
                            ViewModelFactory.UserContextManager.Current.TenantId,
                            CurrentEmailAddress,
                            HandleMessageDataCallback);

                        NotificationClient.SubscribeToSecureMessagingNotification(
                            ViewModelFactory.UserContextManager.Current.TenantId,
                            FaxAccount,
                            HandleMessageDataCallback);
                    });
                }
            }
            
            // Set even when the subscriptions are still deferred; the IdleConnectedChanged
            // notification can flip it back later.
            UserIsConnected = true;

            return true;
        }

        #region User Property

        public bool UserIsConnected
        {
            get { return _userIsConnected; }
            set
            {
                // Assigning the same value does nothing, so the error view model is refreshed only
                // on real transitions: true clears it, false posts a "not connected" error.
                if (value.Equals(_userIsConnected))
                {
                    return;
                }
                _userIsConnected = value;
                this.MessagingErrorViewModel.RefreshResponse(_userIsConnected
                        ? null
                        : new MessagingJalsavanException("User is not connected to mail service", MessagingJalsavanExceptionErrorType.Other));
                RaisePropertyChanged(() => UserIsConnected);
            }
        }

        #endregion User Property

        #region Command

        private void AddFolderToGroupCommandExecute()
        {
            // The event's Tag is stored before publishing so the answering FolderCreatedEvent can
            // be matched, and CanExecute then reports false.
            var e = new AddFolderToGroupEvent();
            _currentTag = e.Tag;
            EventManager.Publish(e);
            AddFolderToGroupCommand.RaiseCanExecuteChanged();
        }

        private bool AddFolderToGroupCommandCanExecute()
        {
            return _currentTag == null;
        }
        #endregion Command

        #region Events

        private void FolderCreated(Guid tag)
        {
            // Ignores creations when nothing is pending and tags from other requests, so only the
            // matching reply re-enables the command.
            if (_currentTag == null)
            {
                return;
            }

            if (tag == _currentTag.Value)
            {
                _currentTag = null;
                AddFolderToGroupCommand.RaiseCanExecuteChanged();
            }
        }

        #endregion Events
        
        #region Properties

        public Visibility HeaderVisibility
        {
            get
            {
                return _headerVisibility;
            }

            set
            {
                if (value == _headerVisibility) return;
                _headerVisibility = value;
                RaisePropertyChanged(() => HeaderVisibility);
            }
        }

        public Visibility AddFolderButtonVisibility
        {
            get
            {
                return _addFolderButtonVisibility;
            }
            set
            {
                if (value == _addFolderButtonVisibility) return;
                _addFolderButtonVisibility = value;
                RaisePropertyChanged(() => AddFolderButtonVisibility);
            }
        }

        public ObservableCollection<IFolderViewModel> Folders
        {
            get
            {
                return _folders;
            }

            private set
            {
                // Compared by reference; InsertFolderInOrder always passes a new collection, so
                // every insert raises PropertyChanged and FolderAdded.
                if (value == _folders)
                {
                    return;
                }
                _folders = value;
                RaisePropertyChanged(() => Folders);
                if (FolderAdded != null)
                {
                    FolderAdded();
                }
            }
        }

        public String CurrentEmailAddress
        {
            get { return _currentEmailAddress; }
            set
            {
                if (value == _currentEmailAddress)
                {
                    return;
                }
                _currentEmailAddress = value;
                RaisePropertyChanged(() => CurrentEmailAddress);
            }
        }

        #endregion

        private void HandleMessageDataCallback(MessagingNotificationType messagingNotificationType, object o)
        {
            // No need to check connection information. If no ip exists, there should be not data coming
            switch (messagingNotificationType)
            {
                case MessagingNotificationType.NewMessage:
                    // Type will be NewMessageDataContract
                    var newMessageDataContract = (NewMessageDataContract)o;
                    // The direct cast throws if the payload is some other type; a null payload,
                    // blank folder name or zero message count is ignored.
                    if (newMessageDataContract == null || string.IsNullOrWhiteSpace(newMessageDataContract.Folder) || newMessageDataContract.NumberOfMessages <= 0)
                    {
                        break;
                    }
                    // Only the inbox and the currently selected folder are fetched; other folders
                    // pick up new mail when they are loaded.
                    if (newMessageDataContract.Folder != SystemFolder.InboxFolderName &&
                        newMessageDataContract.Folder != SelectedFolderNameCallback())
                    {
                        break;
                    }
                    var folder = _folders.SingleOrDefault(f => f.FolderName == newMessageDataContract.Folder);
                    if (folder == null)
                    {
                        break;
                    }
                    GetFolderMessagesResponse getFolderMessagesResponse;
                    // The server's inbox name is mapped to the CommunicationFolder.Inbox name that
                    // the controller expects.
                    var folderName = newMessageDataContract.Folder == SystemFolder.InboxFolderName ? CommunicationFolder.Inbox.ToString() : newMessageDataContract.Folder;
                    // Fetching starts after the highest known Uid: with Uids 40, 41 and 45 the
                    // request starts at 46. An empty folder gives 0 and reloads the whole folder.
                    var id = folder.Messages.Any() ?  folder.Messages.Max(m=>m.Uid) + 1 : 0;
                    if (id == 0)
                    {
                        getFolderMessagesResponse = MessagingController.GetFolderMessages(folderName);
                    }
                    else
                    {
                        // The new mail may not be readable yet, so GetMessages is retried for up
                        // to 10 seconds until it returns an error or at least one header; after
                        // the deadline the last empty response is dropped below.
                        var timeOutTime = DateTime.Now.AddSeconds(10);
                        do
                        {
                            getFolderMessagesResponse = MessagingController.GetMessages(folderName, id,
                                newMessageDataContract.NumberOfMessages);
                            if (getFolderMessagesResponse.Exception != null ||
                                (getFolderMessagesResponse.MailHeaders != null && getFolderMessagesResponse.MailHeaders.Count != 0))
                            {
                                break;
                            }
                        } while (DateTime.Now <= timeOutTime);
                    }
                    if (getFolderMessagesResponse.Exception == null && getFolderMessagesResponse.MailHeaders != null &&
                        getFolderMessagesResponse.MailHeaders.Any())
                    {
                        // Existing messages are copied, the new headers appended, and the list
                        // re-sorted newest first. A new collection is assigned on the UI thread so
                        // bindings see a single change.
                        var messages = folder.Messages.ToList();
                        foreach (var item in getFolderMessagesResponse.MailHeaders)
                        {
                            var receivedMessage = new MessageAbstract(item, folder.SelectedMessageType, IsShowingPatientMessages);
                            messages.Add(receivedMessage);
                        }

                        Dispatcher.RunInUiThread(() => { folder.Messages = new ObservableCollection<MessageAbstract>(messages.OrderByDescending(m => m.Date)); }, DispatcherPriority.Normal);
                        return;
                    }
                    break;

                case MessagingNotificationType.UpdateFolder:
                    if (this.UpdateFolderAction != null)
                    {
                        // Forwarded unchanged to the owner; with no handler set the notification
                        // is dropped.
                        var updateFolderDataContract = (UpdateFolderDataContract)o;
                        this.UpdateFolderAction(updateFolderDataContract);
                    }
                    break;

                case MessagingNotificationType.FlagsChanged:
                    var flagsChanged = (FlagsChangedDataContract)o;
                    if (flagsChanged == null || string.IsNullOrWhiteSpace(flagsChanged.Folder)) { break; }

                    // Folder and message are both matched exactly; SingleOrDefault throws if two
                    // folders share a name or two messages share a Uid.
                    var folderViewModel = _folders.SingleOrDefault(f => f.FolderName == flagsChanged.Folder);
                    if (folderViewModel == null) { break; }

                    var message = folderViewModel.Messages.SingleOrDefault(msg => msg.Uid == flagsChanged.Uid);
                    // Flags are written to both the full and the filtered message lists; Single
                    // expects exactly one filtered entry with that Uid.
                    if (message != null && !flagsChanged.Flags.HasFlag(MessageFlags.Deleted))
                    {
                        message.MessageFlags = flagsChanged.Flags;
                        folderViewModel.FilteredMessages.Single(msg => msg.Uid == message.Uid).MessageFlags = flagsChanged.Flags;
                    }
                    // A deletion is not applied locally; the whole folder is refreshed through
                    // UpdateFolderAction instead.
                    if (flagsChanged.Flags.HasFlag(MessageFlags.Deleted))
                    {
                        UpdateFolderAction(new UpdateFolderDataContract { Folder = flagsChanged.Folder });
                    }
                    break;
                case MessagingNotificationType.IdleConnectedChanged:
                    // Mirrors the server connection state into UserIsConnected; on reconnect the
                    // selected folder is refreshed to catch mail missed while disconnected.
                    var cc = (IdleConnectedChangedDataContract)o;
                    if (cc != null)
                    {
                        UserIsConnected = cc.Connected;

                        if (UserIsConnected)
                        {
                            UpdateFolderAction(new UpdateFolderDataContract { Folder = SelectedFolderNameCallback() });
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// Despite the name, the folder is appended and the whole list is then re-sorted with
        /// FolderComparer. The new folder view model is configured with this account's error view
        /// model and patient-message mode.
        /// </summary>
        public void InsertFolderInOrder(string folderName, string accountName)
        {
            var ivmFolder = GetViewModelFactory<IFolderViewModel>();
            // Subscribing here lets a message selection inside any folder surface as an
            // account-level event.
            Subscribe<Events.FolderViewModelEvent.SelectedMessageEvent>(ivmFolder.Value, SelectedMessageCallback);

            ivmFolder.Value.FolderName = folderName;
            ivmFolder.Value.AccountName = accountName;
            ivmFolder.Value.MessagingErrorViewModel = MessagingErrorViewModel;
            ivmFolder.Value.IsShowingPatientMessages = IsShowingPatientMessages;
            _folders.Add(ivmFolder.Value);
            // Sort the folders
            Folders = new ObservableCollection<IFolderViewModel>(_folders.OrderBy(item => item, new MessageViewModel.FolderComparer()));
        }

        private void SelectedMessageCallback(Events.FolderViewModelEvent.SelectedMessageEvent obj)
        {
            // Re-raised with this account as the source so listeners can tell which account the
            // selection came from.
            Raise(new Events.AccountViewModelEvent.SelectedMessageEvent(this));
        }
    }
}
