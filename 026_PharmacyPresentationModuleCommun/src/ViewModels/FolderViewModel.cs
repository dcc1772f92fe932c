/*
 * Presents one mail folder's messages as a WPF view model. It keeps the full Messages collection
 * and a filtered, newest-first FilteredMessages list, and tracks the selected message. Setting
 * Messages or FolderName rewires the CollectionChanged handlers and rebuilds the filtered list.
 * Search text and filter changes restart a 500 ms DispatcherTimer, and its tick refilters from
 * scratch. Selecting a message fetches it through the messaging controller, marks it seen and
 * raises SelectedMessageEvent. A nested FolderBehaviour, picked by folder name, moves the
 * selection after local deletes and recoveries (the server calls then run asynchronously) and
 * decides whether trash can be emptied; the class is also drag source and drop target for moving
 * messages between folders.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using Infrastructure.Common;
using Infrastructure.WPF.Command;
using Infrastructure.WPF.Helpers;
using Infrastructure.DataContract.Communication.Common;
using Infrastructure.Common.Exception;
using Infrastructure.DataContract.Messaging.SecureMail;
using Microsoft.Practices.ObjectBuilder2;
using Microsoft.Practices.Prism.Commands;
using Pharmacy.Presentation.Container;
using Pharmacy.Presentation.Module.Communications.Controllers.Interfaces;
using static Pharmacy.Presentation.Module.Communications.Events.FolderViewModelEvent;
using Pharmacy.Presentation.Module.Communications.Interface;
using Pharmacy.Presentation.Module.Communications.Models;
using Pharmacy.Presentation.Module.Communications.UI.DragAndDrop;
using Unity;
using Infrastructure.DataContract.Messaging;
using MessageFilters = Pharmacy.Presentation.Module.Communications.Utils.MessageFilter;
using MessageFilterEnum = Pharmacy.Presentation.Module.Communications.Utils.MessageFilter.MessageFilterEnum;
using FolderViewModelResources = Pharmacy.Presentation.Module.Communications.ViewModels.Resources.FolderViewModel;

namespace Pharmacy.Presentation.Module.Communications.ViewModels
{
    public partial class FolderViewModel : ContainerViewModel, IFolderViewModel, IDropTarget, IDragSource
    {
        /// <summary>
        /// Debounces filtering: each InvokeFilter restarts it, so SearchEvent runs only after input
        /// has paused for the whole interval.
        /// </summary>
        private readonly DispatcherTimer _searchTimer;
        private MessageAbstract _selectedMessage;

        public bool AutoSelection { get; set; }
        /// <summary>
        /// The setter does nothing for the same reference. On a change it lets the behaviour react
        /// first, then stores the value. Unless the value is null or IgnoreSelectedMessage is set,
        /// it loads the message from the controller. A successful load finishes in the async
        /// callback, which marks the message read and raises the notifications; every other path
        /// raises the same notifications synchronously at the bottom.
        /// </summary>
        public MessageAbstract SelectedMessage
        {
            get
            {
                return _selectedMessage;
            }
            set
            {
                if (value != _selectedMessage)
                {
                    // Runs before the field changes, so the drafts behaviour can clear IsSelected
                    // on the outgoing selection.
                    _behaviour.SelectedMessageChanging();

                    _selectedMessage = value;

                    if (_selectedMessage != null && !IgnoreSelectedMessage)
                    {
                        var messagingController = this.ViewModelFactory.ViewModelContainer.Resolve<IMessagingController>();
                        var response = messagingController.GetMessage(FolderName, _selectedMessage.Uid);

                        // A null response means the folder no longer holds this Uid. The user gets
                        // a deleted-or-moved error, and control falls through to the synchronous
                        // notifications below.
                        if (response == null)
                        {
                            MessagingErrorViewModel.RefreshResponse(new MessagingJalsavanException(FolderViewModelResources.MessageDeletedOrMoved, Infrastructure.DataContract.Enum.MessagingJalsavanExceptionErrorType.MessageDeleted));
                        }
                        else
                        {
                            // Passes the response's exception, null on success, to the error view
                            // model.
                            MessagingErrorViewModel.RefreshResponse(response.Exception);
                            if (response.Exception == null && _selectedMessage != null)
                            {
                                // The return below means that, on success, the notifications fire
                                // once, inside the callback, after the message values have been
                                // filled from the fetched mail.
                                messagingController.UpdateValuesFromMailMessageAsync(_selectedMessage, response.Message, () =>
                                {
                                    if (!Infrastructure.WPF.Helpers.UI.IsInDesignMode)
                                    {
                                        UpdateSelectedMessage();
                                    }
                                    // An empty property name tells WPF bindings that every
                                    // property of this view model may have changed.
                                    RaisePropertyChanged(string.Empty);
                                    _behaviour.SelectedMessageChanged();
                                    Raise<SelectedMessageEvent>(new SelectedMessageEvent(this));
                                });
                                return;
                            }
                        }
                    }
                    // Reached when the new value is null, selection is being ignored, the message
                    // was missing, or the fetch carried an exception.
                    RaisePropertyChanged(string.Empty);
                    _behaviour.SelectedMessageChanged();
                    Raise<SelectedMessageEvent>(new SelectedMessageEvent(this));
                }
            }
        }

        public RelayCommand SelectionChangedCommand { get; private set; }

        /// <summary>
        /// Ignores the event args and only re-notifies SelectedMessage, so bindings read it again.
        /// </summary>
        private void SelectionChangedCommandExecute(object selectionChangedEventArgs)
        {
            RaisePropertyChanged(() => SelectedMessage);
        }

        public bool IsShowingPatientMessages { get; set; }

        public bool IsInternalSelection { get; set; }

        /// <summary>
        /// Matches are case-insensitive against the SystemFolder constants: trash gets
        /// TrashFolderBehaviour, drafts gets DraftsFolderBehaviour, and any other name gets the
        /// plain FolderBehaviour.
        /// </summary>
        private FolderBehaviour MakeFolderBehaviour()
        {
            if (Is(SystemFolder.TrashFolderName))
                return new TrashFolderBehaviour(this);

            if (Is(SystemFolder.DraftsFolderName))
                return new DraftsFolderBehaviour(this);

            return new FolderBehaviour(this);
        }

        private bool Is(string folderName)
        {
            return string.Equals(FolderName, folderName, StringComparison.InvariantCultureIgnoreCase);
        }

        /// <summary>
        /// Sends a Seen flag for an unread selection unless IsInternalSelection is set. IsRead is
        /// flipped locally only when the response has no exception. IsSelected is set whenever a
        /// message exists, even if the flag call fails or is skipped.
        /// </summary>
        private void UpdateSelectedMessage()
        {
            if (_selectedMessage == null)
            {
                return;
            }

            if (!_selectedMessage.IsRead && !IsInternalSelection && ViewModelFactory != null && ViewModelFactory.ViewModelContainer != null)
            {
                var messagingController = this.ViewModelFactory.ViewModelContainer.Resolve<IMessagingController>();
                if (messagingController != null)
                {
                    var addFlagsResponse = messagingController.AddMessageFlags(FolderName, new List<long> { _selectedMessage.Uid }, MessageFlags.Seen);
                    if (addFlagsResponse != null)
                    {
                        if (MessagingErrorViewModel != null)
                        {
                            MessagingErrorViewModel.RefreshResponse(addFlagsResponse.Exception);
                        }
                        if (addFlagsResponse.Exception == null)
                        {
                            _selectedMessage.IsRead = true;

                            // Every inbox item with the same Uid is also marked read, which keeps
                            // UnreadCount (counted over Messages) in line with the server.
                            if (FolderName == SystemFolder.InboxFolderName && Messages != null)
                            {
                                Messages.Where(i => i != null && i.Uid == _selectedMessage.Uid).ForEach(i => { if (i != null) { i.IsRead = true; } });
                            }
                        }
                    }
                }
            }
            _selectedMessage.IsSelected = true;
        }

        /// <summary>
        /// Reads Messages, not FilteredMessages, so a message hidden by the filter but still
        /// flagged selected is included. Returns an empty list when Messages is null.
        /// </summary>
        public IEnumerable<MessageAbstract> SelectedMessages
        {
            get
            {
                var selectedMessages = new List<MessageAbstract>();
                if (Messages != null)
                    selectedMessages = (from m in Messages where m.IsSelected select m).ToList();
                return selectedMessages;
            }
        }

        private FolderGroupViewModel _folderGroup;
        public FolderGroupViewModel FolderGroup
        {
            get
            {
                return _folderGroup;
            }
            set
            {
                if (value == _folderGroup) return;

                _folderGroup = value;
                RaisePropertyChanged(() => FolderGroup);
            }
        }

        private string _accountName;

        public string AccountName
        {
            get
            {
                return _accountName;
            }
            set
            {
                if (value == _accountName)
                    return;

                _accountName = value;
                RaisePropertyChanged(() => AccountName);
            }
        }

        private ObservableCollection<MessageAbstract> _filteredMessages = new ObservableCollection<MessageAbstract>();
        private string _searchText = string.Empty;

        /// <summary>
        /// Cancelled by SearchEvent and by the search-cancel command.
        /// </summary>
        private CancellationTokenSource _cancellationTokenSource = new CancellationTokenSource();

        public IMessagingErrorViewModel MessagingErrorViewModel { get; set; }

        /// <summary>
        /// Dispatcher.CurrentDispatcher belongs to the constructing thread, and Invoke from that
        /// thread runs at once, so Messages exists before anything else here. That assignment runs
        /// AttachFolderListeners while FolderName and _behaviour are still null, so no inbox or
        /// behaviour handler is hooked yet. Event subscriptions are skipped in design mode.
        /// </summary>
        public FolderViewModel() : base(typeof(FolderViewModel).Name)
        {
            Dispatcher.CurrentDispatcher.Invoke(DispatcherPriority.Send, new Action(() => {
                Messages = new ObservableCollection<MessageAbstract>();
            }));

            InitCommands();

            _searchTimer = new DispatcherTimer();
            if (!Infrastructure.WPF.Helpers.UI.IsInDesignMode)
            {
                EventManager.Subscribe<ComposeMessageViewModelActivatedEvent>(args => TriggerModeChange());
                EventManager.Subscribe<ComposeMessageViewModelClosedEvent>(args => TriggerModeChange());
            }
            _searchTimer.Tick += (sender, args) => SearchEvent();
        }

        private void InitCommands()
        {
            SelectionChangedCommand = new RelayCommand(SelectionChangedCommandExecute);
            SearchCancelCommand = new DelegateCommand(SearchCancelCommandExecute);
        }

        /// <summary>
        /// Mirrors AttachFolderListeners. Only the exact FolderBehaviour type, not its subclasses,
        /// is hooked to Messages, so the same type check decides what to unhook. It must run while
        /// _messages still points at the old collection.
        /// </summary>
        private void DetachFolderListeners()
        {
            if (Messages == null)
                return;

            if (SystemFolder.Is(SystemFolder.InboxFolderName, FolderName))
                Messages.CollectionChanged -= MessagesCollectionChangedNotifyNotifications;

            if (_behaviour != null && _behaviour.GetType() == typeof(FolderBehaviour))
                Messages.CollectionChanged -= _behaviour.MessageCollectionChanged;

            Messages.CollectionChanged -= MessagesCollectionChanged;
        }

        /// <summary>
        /// Detaches first, so calling this repeatedly never leaves duplicate handlers. It then
        /// rebuilds FilteredMessages from the whole Messages collection with the current search,
        /// message-type and patient-link filters.
        /// </summary>
        private void AttachFolderListeners()
        {
            DetachFolderListeners();

            if (Messages == null)
                return;

            if (SystemFolder.Is(SystemFolder.InboxFolderName, FolderName))
                Messages.CollectionChanged += MessagesCollectionChangedNotifyNotifications;

            Messages.CollectionChanged += MessagesCollectionChanged;

            // Sorting happens before filtering because FilterMessages appends in input order, so
            // the result stays newest first.
            var filteredMessages = Messages.OrderByDescending(m => m.Date).ToList();

            var tempMessages = new List<MessageAbstract>();
            FilterMessages(filteredMessages, ref tempMessages);
            FilteredMessages = new ObservableCollection<MessageAbstract>(tempMessages);
            RaisePropertyChanged(() => IsSelectionButtonsEnabled);

            if (_behaviour != null && _behaviour.GetType() == typeof(FolderBehaviour))
                Messages.CollectionChanged += _behaviour.MessageCollectionChanged;
        }

        /// <summary>
        /// Asks every message to re-raise its localized properties, and re-notifies MessageFilter
        /// and FolderName so that bound texts are reformatted. Messages must not be null here.
        /// </summary>
        public override void OnLanguageChange(CultureInfo e)
        {
            base.OnLanguageChange(e);
            Messages.ForEach(i => i.ForceRaisePropertyChangedForLanguageChanged());
            RaisePropertyChanged(() => MessageFilter);
            RaisePropertyChanged(() => FolderName);
        }

        private DragDropEffects _dragOverStatus;
        public DragDropEffects DragOverStatus
        {
            get
            {
                return _dragOverStatus;
            }
            set
            {
                if (_dragOverStatus == value)
                    return;

                _dragOverStatus = value;
                RaisePropertyChanged(() => DragOverStatus);
            }
        }

        /// <summary>
        /// A valid payload gives Move|Scroll, and anything else gives None, which shows the drop as
        /// refused.
        /// </summary>
        public DragDropEffects GetDropEffects(IDraggedData dataObject)
        {
            MessageFolderDragDropData dragData;
            if (!ValidateDraggedData(dataObject, out dragData))
                return DragDropEffects.None;

            return DragDropEffects.Move | DragDropEffects.Scroll;
        }

        /// <summary>
        /// The source folder (Item2) performs the move into this folder's name. A drop back onto
        /// the source folder is accepted but moves nothing. Once the payload is valid the result is
        /// true either way.
        /// </summary>
        public bool Drop(IDraggedData dataObject)
        {
            MessageFolderDragDropData dragData;
            if (!ValidateDraggedData(dataObject, out dragData))
                return false;

            if (dragData.Item2 != this)
            {
                dragData.Item2.Move(new[] { dragData.Item1 }, FolderName);
            }

            return true;
        }

        /// <summary>
        /// The payload must be stored under the drag key and be a MessageFolderDragDropData with
        /// both the message (Item1) and the source folder (Item2) set. When the key is missing
        /// dragData is null; when a part is missing it may be non-null but is still rejected.
        /// </summary>
        private static bool ValidateDraggedData(IDraggedData dataObject, out MessageFolderDragDropData dragData)
        {
            object data;
            if (!dataObject.Values.TryGetValue("SyrafenMessageDrag", out data))
            {
                dragData = null;
                return false;
            }

            dragData = data as MessageFolderDragDropData;
            if (dragData == null || dragData.Item1 == null || dragData.Item2 == null)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Runs on the source folder. The server move uses the Uids of the messages currently
        /// selected in FilteredMessages; messageAbstracts is only checked for null. Nothing happens
        /// when no filtered message is selected.
        /// </summary>
        private void Move(IEnumerable<MessageAbstract> messageAbstracts, string folderName)
        {
            var selectedMessages = FilteredMessages.Where(msg => msg.IsSelected).ToList();
            if (messageAbstracts == null || !selectedMessages.Any())
                return;

            var response = this.ViewModelFactory.ViewModelContainer.Resolve<IMessagingController>().MoveMessage(FolderName, selectedMessages.Select(m => m.Uid).ToList(), folderName);

            MessagingErrorViewModel.RefreshResponse(response.Exception);

            if (response.Exception == null)
            {
                // On success Messages is replaced by a new collection without the moved messages.
                // Going through the setter re-attaches the listeners and rebuilds
                // FilteredMessages.
                var newFilteredMessages = Messages.ToList();
                newFilteredMessages.RemoveAll(selectedMessages.Contains);
                Messages = new ObservableCollection<MessageAbstract>(newFilteredMessages);
            }
        }

        public DragDropEffects GetDragDropEffects(object dataContext)
        {
            return DragDropEffects.Move | DragDropEffects.Scroll;
        }

        /// <summary>
        /// Returns null, so no drag starts, when nothing filtered is selected. The payload pairs
        /// SelectedMessage with this folder so that the drop target can call Move back on it.
        /// </summary>
        public object GetDragData(object dataContext)
        {
            object dragData = null;
            if (HasSelection())
            {
                dragData = new MessageFolderDragDropData(SelectedMessage, this);
            }
            return dragData;
        }

        public void DragEnded(object draggedData, bool succeeded)
        {
            return;
        }

        /// <summary>
        /// The setter also notifies IsSelectionButtonsEnabled, which depends on the count. In-place
        /// Add, Remove or Clear calls on the collection do not pass through here.
        /// </summary>
        public ObservableCollection<MessageAbstract> FilteredMessages
        {
            get
            {
                return _filteredMessages;
            }
            set
            {
                if (_filteredMessages == value) return;
                _filteredMessages = value;
                RaisePropertyChanged(() => IsSelectionButtonsEnabled);
                RaisePropertyChanged(() => FilteredMessages);
            }
        }

        /// <summary>
        /// Counts over all Messages, whatever the filter. Its change notification is raised only by
        /// the inbox collection handler.
        /// </summary>
        public int UnreadCount
        {
            get
            {
                return Messages.Count(m => !m.IsRead);
            }
        }

        public enum ActiveMessageModeType
        {
            Composition,
            Reading
        }

        /// <summary>
        /// Waiting always maps to Composition. Editing maps to Composition only while a message is
        /// selected. All other cases give Reading.
        /// </summary>
        public ActiveMessageModeType ActiveMessageMode
        {
            get
            {
                var result = ActiveMessageModeType.Reading;

                switch (_behaviour.State)
                {
                    case FolderBehaviour.BehaviourState.Editing:
                        if (_selectedMessage != null)
                            result = ActiveMessageModeType.Composition;
                        break;
                    case FolderBehaviour.BehaviourState.Waiting:
                        result = ActiveMessageModeType.Composition;
                        break;
                }

                return result;
            }
        }

        /// <summary>
        /// Called when a compose view is activated or closed; it only re-notifies the mode.
        /// </summary>
        private void TriggerModeChange()
        {
            RaisePropertyChanged(() => ActiveMessageMode);
        }

        public bool Viewing
        {
            get
            {
                return _behaviour.State == FolderBehaviour.BehaviourState.Viewing;
            }
        }

        /// <summary>
        /// Attached only for the inbox, so that UnreadCount refreshes when messages arrive or
        /// leave.
        /// </summary>
        private void MessagesCollectionChangedNotifyNotifications(object sender, NotifyCollectionChangedEventArgs e)
        {
            RaisePropertyChanged(() => UnreadCount);
        }

        /// <summary>
        /// The getter never returns null. The setter compares ordinally, and a change restarts the
        /// debounce timer, so filtering happens 500 ms later and not on every keystroke.
        /// </summary>
        public string SearchText
        {
            get
            {
                return _searchText ?? string.Empty;
            }
            set
            {
                if (string.Equals(_searchText, value))
                    return;

                _searchText = value;

                InvokeFilter();
                RaisePropertyChanged(() => SearchText);
            }
        }

        private bool _isSearching;

        public bool IsSearching
        {
            get
            {
                return _isSearching;
            }
            set
            {
                if (_isSearching == value)
                    return;

                _isSearching = value;
                RaisePropertyChanged(() => IsSearching);
            }
        }

        private MessageFilterEnum _messageFilter;

        public MessageFilterEnum MessageFilter
        {
            get
            {
                return _messageFilter;
            }
            set
            {
                if (value == _messageFilter)
                    return;

                _messageFilter = value;

                InvokeFilter();
                RaisePropertyChanged(() => MessageFilter);
            }
        }

        /// <summary>
        /// Keeps FilteredMessages in step with Messages without a full rebuild. New items go
        /// through the filters and are merged in. Removed items are deselected and dropped. A Reset
        /// clears the list.
        /// </summary>
        private void MessagesCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.NewItems != null)
                AddFilteredMessageDirectly(e.NewItems.Cast<MessageAbstract>().ToList());

            if (e.OldItems != null)
            {
                foreach (MessageAbstract message in e.OldItems)
                {
                    // Clears the flag so the removed instance no longer counts as selected.
                    if (message.IsSelected)
                        message.IsSelected = false;
                    FilteredMessages.Remove(message);
                }
            }

            // A Reset, such as Clear(), carries no OldItems, so the filtered list must be emptied
            // explicitly.
            if (e.Action == NotifyCollectionChangedAction.Reset)
            {
                FilteredMessages.Clear();
                RaisePropertyChanged(() => IsSelectionButtonsEnabled);
            }
        }

        /// <summary>
        /// Stop then Start resets the countdown. For example, three keystrokes 200 ms apart give a
        /// single SearchEvent, 500 ms after the last one.
        /// </summary>
        public void InvokeFilter()
        {
            _searchTimer.Stop();
            _searchTimer.Interval = new TimeSpan(0, 0, 0, 0, 500);
            _searchTimer.Start();
        }

        /// <summary>
        /// Stops the timer so that it fires only once per pause. It then clears the selection and
        /// the filtered list and refilters all of Messages; AddFilteredMessageDirectly re-sorts the
        /// result by date.
        /// </summary>
        public void SearchEvent()
        {
            _searchTimer.Stop();
            _cancellationTokenSource.Cancel();

            SelectedMessage = null;
            FilteredMessages.Clear();
            FilterMessages();
        }

        private void FilterMessages()
        {
            AddFilteredMessageDirectly(Messages.ToList());
        }

        /// <summary>
        /// A blank term matches any message, and a null message matches nothing.
        /// </summary>
        private static bool SearchMessageForTerm(string searchTerm, MessageAbstract message)
        {
            if (string.IsNullOrWhiteSpace(searchTerm)) return true;

            if (message == null) return false;

            return IsMessageFiltered(message, searchTerm);
        }

        public ICommand SearchCancelCommand { get; private set; }

        /// <summary>
        /// Setting SearchText to empty restarts the timer, so the unfiltered list comes back after
        /// the debounce.
        /// </summary>
        private void SearchCancelCommandExecute()
        {
            _cancellationTokenSource.Cancel();
            IsSearching = false;
            SearchText = string.Empty;
        }

        /// <summary>
        /// The term is matched case-insensitively as a substring of the body, the To, Cc or From
        /// addresses, the subject or the patient name, checked in that order and stopping at the
        /// first hit. For example, "dup" matches the subject "Duplicate order".
        /// </summary>
        private static bool IsMessageFiltered(MessageAbstract m, string term)
        {
            //Body
            if (m.Body != null && m.Body.Contains(term, StringComparison.OrdinalIgnoreCase))
                return true;

            //Message Header
            if (MatchEmailIgnoreCurrent(m.To, term) || MatchEmailIgnoreCurrent(m.Cc, term) || MatchEmailIgnoreCurrent(m.From, term))
                return true;

            //Subject
            if (m.Subject != null && m.Subject.Contains(term, StringComparison.OrdinalIgnoreCase))
                return true;

            // Patient Name
            if (m.PatientName != null && m.PatientName.Contains(term, StringComparison.OrdinalIgnoreCase))
                return true;

            return false;
        }

        /// <summary>
        /// A null address list matches nothing. Blank entries are skipped by the string overload.
        /// </summary>
        private static bool MatchEmailIgnoreCurrent(IEnumerable<string> emailsToMatch, string term)
        {
            return emailsToMatch != null && emailsToMatch.Any(mail => MatchEmailIgnoreCurrent(mail, term));
        }

        private static bool MatchEmailIgnoreCurrent(string emailToMatch, string term)
        {
            return !string.IsNullOrWhiteSpace(emailToMatch) && emailToMatch.Contains(term, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Setting these does not refilter; FilterMessagesByType applies them.
        /// </summary>
        public MessageAbstract.MessageType SelectedMessageType { get; set; }
        public MessageAbstract.PatientLinkType SelectedPatientLinkType { get; set; }

        /// <summary>
        /// Works on a copy of FilteredMessages. Only when at least one new message passes does it
        /// replace the collection with the merged list sorted newest first; otherwise the existing
        /// collection instance is kept. Null or empty input changes nothing but still notifies the
        /// button state.
        /// </summary>
        public void AddFilteredMessageDirectly(List<MessageAbstract> newMessages)
        {
            if (newMessages != null && newMessages.Any())
            {
                var tempMessages = FilteredMessages.ToList();

                if (FilterMessages(newMessages, ref tempMessages))
                {
                    FilteredMessages = new ObservableCollection<MessageAbstract>(tempMessages.OrderByDescending(m => m.Date));
                }
            }
            RaisePropertyChanged(() => IsSelectionButtonsEnabled);
        }

        /// <summary>
        /// A message passes only when the search and MessageFilter check, the type check and the
        /// patient-link check all hold. Passing messages are appended to filteredMessages in input
        /// order. The result says whether anything was added.
        /// </summary>
        public bool FilterMessages(List<MessageAbstract> messages, ref List<MessageAbstract> filteredMessages)
        {
            bool messagesFiltered = false;
            foreach (var message in messages)
            {
                if (IsFilteredMessage(message) && IsFilteredMessageType(message) && IsFilteredPatientLinkType(message))
                {
                    filteredMessages.Add(message);
                    messagesFiltered = true;
                }
            }

            return messagesFiltered;
        }

        /// <summary>
        /// SearchText is split on spaces, and every word must match somewhere, each possibly in a
        /// different field. For example, "renewal dupont" needs both words to be present. Empty
        /// text gives no words, and All over none is true, so only the MessageFilter check then
        /// applies.
        /// </summary>
        private bool IsFilteredMessage(MessageAbstract message)
        {
            var searchTerms = SearchText.Split(new[] { " " }, StringSplitOptions.RemoveEmptyEntries);
            return MessageFilters.EmailIsInclude(_messageFilter, message) && searchTerms.All(searchTerm => SearchMessageForTerm(searchTerm, message));
        }

        private bool IsFilteredMessageType(MessageAbstract message)
        {
            return SelectedMessageType == MessageAbstract.MessageType.All || SelectedMessageType == message.Type;
        }

        private bool IsFilteredPatientLinkType(MessageAbstract message)
        {
            // All passes everything. WithPatientLink and WithoutPatientLink test PatientLinked.
            // Any other value passes nothing.
            return SelectedPatientLinkType == MessageAbstract.PatientLinkType.All ||
                (SelectedPatientLinkType == MessageAbstract.PatientLinkType.WithPatientLink && message.PatientLinked) ||
                (SelectedPatientLinkType == MessageAbstract.PatientLinkType.WithoutPatientLink && !message.PatientLinked);
        }

        /// <summary>
        /// Looks only in FilteredMessages, so an unknown Uid, or one hidden by the filter, leaves
        /// the current selection untouched.
        /// </summary>
        public void SelectMessageByUid(long uid)
        {
            var selectedMessage = FilteredMessages.FirstOrDefault(msg => msg.Uid == uid);
            if (selectedMessage != null)
            {
                DeselectAllMessages();
                SelectedMessage = selectedMessage;
            }
        }
        public bool HasSelection()
        {
            return FilteredMessages.Any(m => m.IsSelected);
        }

        /// <summary>
        /// IgnoreSelectedMessage is raised around the loop, and the SelectedMessage setter skips
        /// the server fetch while it is true.
        /// </summary>
        public void DeselectAllMessages()
        {
            IgnoreSelectedMessage = true;
            FilteredMessages.ForEach(message => message.IsSelected = false);
            IgnoreSelectedMessage = false;
            RaisePropertyChanged(() => FilteredMessages);
        }

        public void SelectAllMessages()
        {
            IgnoreSelectedMessage = true;
            FilteredMessages.ForEach(message => message.IsSelected = true);
            IgnoreSelectedMessage = false;
            RaisePropertyChanged(() => FilteredMessages);
        }

        /// <summary>
        /// Works in two phases. The behaviour removes the messages locally and moves the selection
        /// at once. The server delete then runs asynchronously, and its callback only refreshes the
        /// error view and the button state.
        /// </summary>
        public void DeleteMessages()
        {
            var messagingController = this.ViewModelFactory.ViewModelContainer.Resolve<IMessagingController>();
            var selectedMessages = FilteredMessages.Where(m => m.IsSelected).ToList();
            if (selectedMessages.Count > 0)
            {
                // 1st: IMMEDIATE ACTION ZONE 
                _behaviour.UpdateDeleted(selectedMessages, NotifyCollectionChangedAction.Remove);

                // 2nd: WAIT ACTION ZONE
                messagingController.DeleteMessageAsync(selectedMessages.Select(m => m.Uid).ToList(), DeleteMessageCallBack);
            }
            RaisePropertyChanged(() => IsSelectionButtonsEnabled);
        }

        /// <summary>
        /// Takes the messages out of the folder's lists (they are deleted or recovered elsewhere).
        /// </summary>
        private void Delete(IEnumerable<MessageAbstract> messages)
        {
            // When MessagesCollectionChanged is attached, removing from Messages already drops the
            // item from FilteredMessages, and the second Remove then finds nothing.
            foreach (var message in messages)
            {
                Messages.Remove(message);
                FilteredMessages?.Remove(message);
            }
        }

        /// <summary>
        /// Runs when the async delete completes. It shows the response's exception, if any, and
        /// re-notifies the button state.
        /// </summary>
        private void DeleteMessageCallBack(DeleteMessageResponse deleteMessageResponse)
        {
            MessagingErrorViewModel.RefreshResponse(deleteMessageResponse.Exception);
            RaisePropertyChanged(() => IsSelectionButtonsEnabled);
        }

        /// <summary>
        /// Same two phases as DeleteMessages, but the pending selection action is stored under the
        /// Move action. Model.Delete raises Remove, so that entry is not triggered by it; the
        /// selection is moved by the direct call in UpdateDeleted instead.
        /// </summary>
        public void RecoverMessages()
        {
            var messagingController = this.ViewModelFactory.ViewModelContainer.Resolve<IMessagingController>();
            var selectedMessages = FilteredMessages.Where(m => m.IsSelected).ToList();
            if (selectedMessages.Count > 0)
            {
                // 1st: IMMEDIATE ACTION ZONE 
                _behaviour.UpdateDeleted(selectedMessages, NotifyCollectionChangedAction.Move);

                // 2nd: WAIT ACTION ZONE
                messagingController.RecoverMessagesAsync(selectedMessages.Select(m => m.Uid).ToList(), RecoverMessagesCallBack);
            }
            RaisePropertyChanged(() => IsSelectionButtonsEnabled);
        }

        private void RecoverMessagesCallBack(RecoverMessagesResponse recoverMessageResponse)
        {
            MessagingErrorViewModel.RefreshResponse(recoverMessageResponse.Exception);
            RaisePropertyChanged(() => IsSelectionButtonsEnabled);
        }

        /// <summary>
        /// Sends only selected filtered messages whose IsRead differs from the target value.
        /// Marking unread sends MessageFlags.None through AddMessageFlags. Local flags change only
        /// when the response has no exception.
        /// </summary>
        public void MarkSelectedAsRead(bool isRead)
        {
            var selectedMessages = FilteredMessages.Where(m => m.IsSelected && m.IsRead != isRead).ToList();
            var updateFlagsResponse = this.ViewModelFactory.ViewModelContainer.Resolve<IMessagingController>().AddMessageFlags(FolderName, selectedMessages.Select(m => m.Uid).ToList(), isRead ? MessageFlags.Seen : MessageFlags.None);

            MessagingErrorViewModel.RefreshResponse(updateFlagsResponse.Exception);
            if (updateFlagsResponse.Exception == null)
            {
                foreach (var message in selectedMessages)
                {
                    message.IsRead = isRead;

                    // In the inbox, every item in Messages with the same Uid is updated too, which
                    // keeps UnreadCount correct.
                    if (FolderName == SystemFolder.InboxFolderName)
                    {
                        Messages.Where(i => i.Uid == message.Uid).ForEach(i => { i.IsRead = isRead; });
                    }
                }
            }
        }

        public bool CanEmptyTrash()
        {
            return _behaviour.CanEmptyTrash();
        }

        public bool NewlyCreated
        {
            get
            {
                return _newlyCreated;
            }
            set
            {
                if (value != _newlyCreated)
                {
                    _newlyCreated = value;
                    RaisePropertyChanged(() => NewlyCreated);
                }
            }
        }

        public bool IsSystemFolder
        {
            get
            {
                return SystemFolder.IsSystemFolder(FolderName);
            }
        }

        /// <summary>
        /// Does nothing for the same reference, so in-place changes rely on the handlers. Handlers
        /// come off the old collection before the field changes, and Attach then hooks the new one
        /// and rebuilds FilteredMessages from it.
        /// </summary>
        public ObservableCollection<MessageAbstract> Messages
        {
            get
            {
                return _messages;
            }
            set
            {
                if (_messages == value)
                {
                    return;
                }
                DetachFolderListeners();
                _messages = value;
                AttachFolderListeners();
                RaisePropertyChanged(() => Messages);
            }
        }

        private FolderBehaviour _behaviour;

        private bool _newlyCreated;

        private ObservableCollection<MessageAbstract> _messages;

        protected bool NameChanged;

        protected string PreviousName;

        /// <summary>
        /// Called right after the FolderName setter sets NameChanged, so NameChanged reads false
        /// again once the setter returns.
        /// </summary>
        protected void ChangeName()
        {
            NameChanged = false;
        }

        private string _folderName;

        /// <summary>
        /// Only while no name is set yet is a system folder name normalized. The first name is
        /// always accepted; later renames must pass TryUpdateImapFolderName. Whenever the value
        /// differs, even on a rejected rename, the group header, the behaviour and the listeners
        /// are rebuilt.
        /// </summary>
        public string FolderName
        {
            get
            {
                return _folderName;
            }
            set
            {
                if (string.IsNullOrWhiteSpace(_folderName))
                {
                    // Normalizing comes before the equality check, so later comparisons against
                    // SystemFolder constants, some made with ==, see the canonical spelling.
                    value = SystemFolder.IsSystemFolder(value) ? SystemFolder.Normalize(value) : value;
                }
                if (string.Equals(_folderName, value))
                {
                    return;
                }
                if (string.IsNullOrWhiteSpace(_folderName) || TryUpdateImapFolderName(value))
                {
                    NameChanged = true;
                    PreviousName = _folderName;
                    _folderName = value;
                    ChangeName();
                    RaisePropertyChanged(() => FolderName);
                }
                // Raised even when a rename was rejected, so bound editors read back the name that
                // was kept.
                RaisePropertyChanged(() => FolderName);

                // The group header is visible only for the inbox.
                FolderGroup = new FolderGroupViewModel
                {
                    HeaderVisibility = FolderName == SystemFolder.InboxFolderName ? Visibility.Visible : Visibility.Collapsed,
                };
                // Must come before AttachFolderListeners, which hooks the behaviour's handler when
                // the folder uses the plain FolderBehaviour.
                _behaviour = MakeFolderBehaviour();
                AttachFolderListeners();
            }
        }

        /// <summary>
        /// Allows a rename only when the new name is a valid custom folder name and the current
        /// folder may be renamed. It only checks; nothing is sent to the server here.
        /// </summary>
        private bool TryUpdateImapFolderName(string newName)
        {
            if (SystemFolder.IsValidCustomFolderName(newName) && SystemFolder.CanRename(FolderName))
            {
                return true;
            }
            return false;
        }

        private bool _ignoreSelectedMessage;

        /// <summary>
        /// While true, the SelectedMessage setter stores the value without fetching the message.
        /// </summary>
        public bool IgnoreSelectedMessage
        {
            get
            {
                return _ignoreSelectedMessage;
            }
            set
            {
                if (_ignoreSelectedMessage == value)
                {
                    return;
                }
                _ignoreSelectedMessage = value;
                RaisePropertyChanged(() => IgnoreSelectedMessage);
            }
        }

        /// <summary>
        /// True when at least one message is visible. It is notified by hand after each
        /// filtered-list change.
        /// </summary>
        public bool IsSelectionButtonsEnabled
        {
            get
            {
                return FilteredMessages.Count > 0;
            }
        }

        /// <summary>
        /// Clears the selection synchronously, then queues the rebuild through
        /// Dispatcher.RunInUiThread at Normal priority. Unlike a search change it has no debounce.
        /// </summary>
        public void FilterMessagesByType()
        {
            SelectedMessage = null;
            Dispatcher.RunInUiThread(() =>
            {
                FilteredMessages.Clear();

                // Messages filtered by Type and Patient Link
                if (Messages != null)
                {
                    AddFilteredMessageDirectly(Messages.ToList());
                }

            }, DispatcherPriority.Normal);
        }

        private bool _isOpen;

        /// <summary>
        /// Also re-notifies MessageFilter, so the filter binding refreshes when the folder opens or
        /// closes.
        /// </summary>
        public bool IsOpen
        {
            get
            {
                return _isOpen;
            }
            set
            {
                if (value == _isOpen)
                    return;

                _isOpen = value;
                RaisePropertyChanged(() => IsOpen);
                RaisePropertyChanged(() => MessageFilter);
            }
        }

        /// <summary>
        /// Folder-specific strategy. It holds at most one pending action per
        /// NotifyCollectionChangedAction, run by the next matching change on Messages and then
        /// removed.
        /// </summary>
        private class FolderBehaviour
        {
            protected readonly FolderViewModel Model;

            private readonly Dictionary<NotifyCollectionChangedAction, Action<IList, IList>> _collectionChangedActions = new Dictionary<NotifyCollectionChangedAction, Action<IList, IList>>();

            public FolderBehaviour(FolderViewModel model)
            {
                Model = model;
            }

            /// <summary>
            /// The base always reports Viewing, and neither subclass here overrides it.
            /// </summary>
            public virtual BehaviourState State
            {
                get
                {
                    return BehaviourState.Viewing;
                }
            }

            public enum BehaviourState
            {
                Viewing,
                Editing,
                Waiting
            }

            /// <summary>
            /// Snapshots the FilteredMessages Uids before removing, so that the old position of the
            /// first removed message can still be found. It then registers the adjustment for the
            /// given action, removes locally, and adjusts the selection directly.
            /// </summary>
            public void UpdateDeleted(IEnumerable<MessageAbstract> messages, NotifyCollectionChangedAction action)
            {
                var originalMessageIds = Model.FilteredMessages.Select(m => m.Uid).ToList();
                UpdateActions(action, (newItems, oldItems) => AdjustSelectionAfterUpdateDeleted(originalMessageIds, oldItems.Cast<MessageAbstract>()));

                // Materialized once, so that Delete and the adjustment see the same sequence.
                var messageAbstracts = messages as MessageAbstract[] ?? messages.ToArray();
                Model.Delete(messageAbstracts);

                AdjustSelectionAfterUpdateDeleted(originalMessageIds, messageAbstracts);
            }

            // Add reference to dictionary
            private void UpdateActions(NotifyCollectionChangedAction a, Action<IList, IList> act)
            {
                _collectionChangedActions[a] = act;
            }

            protected void ClearAction(NotifyCollectionChangedAction a)
            {
                _collectionChangedActions.Remove(a);
            }

            /// <summary>
            /// Only the plain FolderBehaviour is hooked here. The stored action runs at most once
            /// because it is removed after the call; a selection change made inside it may already
            /// have cleared the Remove entry.
            /// </summary>
            public void MessageCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
            {
                if (_collectionChangedActions.ContainsKey(e.Action))
                {
                    _collectionChangedActions[e.Action](e.NewItems, e.OldItems);
                    _collectionChangedActions.Remove(e.Action);
                }
            }

            /// <summary>
            /// Selects the message now at the first removed message's old index, clamped to the
            /// last one. For example, from [A,B,C,D,E] deleting B,C gives index 1, so the result is
            /// [A,D,E] with D selected. Deleting D,E gives index 3; the count is 3, so it is
            /// clamped to 2 and C is selected. An unknown Uid falls back to the last message. An
            /// empty list selects null. It expects at least one old item.
            /// </summary>
            private void AdjustSelectionAfterUpdateDeleted(List<long> originalMessageIds, IEnumerable<MessageAbstract> oldItems)
            {
                var messageIds = oldItems.Select(m => m.Uid).ToList();

                var ind = -1;
                var count = Model.FilteredMessages.Count;
                if (count > 0)
                {
                    for (int i = 0; ind == -1 && i < originalMessageIds.Count(); i++)
                    {
                        if (originalMessageIds[i] == messageIds.First())
                            ind = i >= count ? count - 1 : i;
                    }
                    Model.SelectedMessage = Model.FilteredMessages.ElementAt(ind != -1 ? ind : count - 1);
                }
                else
                {
                    Model.SelectedMessage = null;
                }
            }

            /// <summary>
            /// Drops the pending Remove action, so a later removal does not move the selection
            /// again.
            /// </summary>
            public virtual void SelectedMessageChanged()
            {
                ClearAction(NotifyCollectionChangedAction.Remove);
            }

            public virtual void EditMessage(string currentEmailAddress)
            {
            }

            public virtual bool CanEmptyTrash()
            {
                return false;
            }

            public virtual void SelectedMessageChanging()
            {
            }
        }

        /// <summary>
        /// Clears pending Add and Remove actions when built and after each selection change. When a
        /// compose view reports a saved message, it selects the first filtered draft, the newest
        /// one since the list is sorted descending, or null when there are none.
        /// </summary>
        private class DraftsFolderBehaviour : FolderBehaviour
        {
            public DraftsFolderBehaviour(FolderViewModel model) : base(model)
            {
                ResetState();
                if (!Infrastructure.WPF.Helpers.UI.IsInDesignMode)
                    model.EventManager.Subscribe<ComposeMessageViewModelMessageSavedEvent>((e) => MessageSaved()); 
            }

            private void ResetState()
            {
                ClearAction(NotifyCollectionChangedAction.Add);
                ClearAction(NotifyCollectionChangedAction.Remove);
            }

            private void MessageSaved() 
            {
                // Checked when the event arrives, because the model's name may have changed since
                // this behaviour was made.
                if (Model.FolderName == SystemFolder.DraftsFolderName)
                    Model.SelectedMessage = Model.FilteredMessages.FirstOrDefault();
            }

            public override void SelectedMessageChanged()
            {
                ResetState();
            }

            /// <summary>
            /// Deselects every selected message in Messages before the switch, so that only the new
            /// draft ends up selected once UpdateSelectedMessage sets it.
            /// </summary>
            public override void SelectedMessageChanging()
            {
                foreach (var message in Model.SelectedMessages)
                {
                    message.IsSelected = false;
                }
            }
        }

        private class TrashFolderBehaviour : FolderBehaviour
        {
            public TrashFolderBehaviour(FolderViewModel model) : base(model)
            {
            }

            /// <summary>
            /// Emptying is allowed only when the trash shows at least one message. The other
            /// behaviours always return false.
            /// </summary>
            public override bool CanEmptyTrash()
            {
                return Model.FilteredMessages.Count > 0;
            }
        }
    }
}
