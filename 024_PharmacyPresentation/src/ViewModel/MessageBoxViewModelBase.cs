/*
 * Serves as the base view model for a workflow message box, giving WPF bindings localized message
 * text, a list of workflow buttons, and image, hyperlink and detail-list settings. A press goes
 * through ButtonPressed or ClosePressed. These clear CommandIsEnabled so every button reports it
 * cannot execute, then pass the button and a ButtonActionId to the overridable
 * ActionOnButtonPressed. Whether a button may execute depends on orientation: horizontal boxes
 * check input text and optional button keys for each button, while vertical boxes need a
 * SelectedAction. The four batch commands forward to another IMessageBoxBatchCommands held in
 * BatchCommandsHandler. A language change re-raises the localized properties so bindings read them
 * again.
 */
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Input;
using Microsoft.Practices.Prism.Commands;
using Pharmacy.DataContract.Common;
using Pharmacy.DataContract.Workflow;
using Pharmacy.Presentation.Composite;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.ViewModel.Interface;
using Infrastructure.DataContract.Workflow;

namespace Pharmacy.Presentation.ViewModel
{
    /// <summary>
    /// Derived classes supply behaviour by overriding ActionOnButtonPressed and, where needed,
    /// ButtonPressed, ClosePressed, IsMessageBoxButtonEnabled and ButtonDisable.
    /// </summary>
    public abstract class MessageBoxViewModelBase : CompositeViewModel, IMessageBoxBatchCommands
    {
        /// <summary>
        /// Tells ActionOnButtonPressed how a press is to be treated; in this class ButtonPressed
        /// passes Apply and ClosePressed passes Cancel.
        /// </summary>
        public enum ButtonActionId
        {
            Apply,
            ApplyOption,
            Cancel
        }

        #region fields
        /// <summary>
        /// Backing store for ButtonList; assigning through the setter raises a change notification
        /// and refreshes command state.
        /// </summary>
        private ObservableConcurrentCollection<WorkflowMessageBoxButtonDataContract> _buttonList;
        /// <summary>
        /// The three localized dictionaries are fixed at construction. On a language change the
        /// same instances yield new LocalisedString values, so OnLanguageChange only raises
        /// PropertyChanged for the getters that read them.
        /// </summary>
        readonly private SoftwareLanguageDictionary _detailMessage;
        readonly private SoftwareLanguageDictionary _message;
        readonly private SoftwareLanguageDictionary _subTagMessage;
        /// <summary>
        /// Protected so derived boxes can hide the button list; HideButtonListView also reports
        /// hidden whenever the box is horizontal.
        /// </summary>
        protected bool _hideButtonListView;
        #endregion fields

        #region property

        #region Handle Batch Commands

        /// <summary>
        /// Backing fields for the batch commands, created once in the constructor; each forwards to
        /// the matching command of BatchCommandsHandler.
        /// </summary>
        private readonly DelegateCommand<ReadOnlyObservableCollection<object>> _applyAllRequestDataCommand;
        readonly private DelegateCommand<ReadOnlyObservableCollection<object>> _applyOptionAllRequestDataCommand;
        readonly private DelegateCommand<ReadOnlyObservableCollection<object>> _cancelAllRequestDataCommand;
        readonly private DelegateCommand<ReadOnlyObservableCollection<object>> _createNewWorkOrderAllRequestDataCommand;

        public DelegateCommand<ReadOnlyObservableCollection<object>> ApplyAllRequestDataCommand
        {
            get { return _applyAllRequestDataCommand; }
        }

        public DelegateCommand<ReadOnlyObservableCollection<object>> ApplyOptionAllRequestDataCommand
        {
            get { return _applyOptionAllRequestDataCommand; }
        }

        public DelegateCommand<ReadOnlyObservableCollection<object>> CancelAllRequestDataCommand
        {
            get { return _cancelAllRequestDataCommand; }
        }

        public DelegateCommand<ReadOnlyObservableCollection<object>> CreateNewWorkOrderAllRequestDataCommand
        {
            get { return _createNewWorkOrderAllRequestDataCommand; }
        }

        #endregion Handle Batch Commands

        /// <summary>
        /// Set only in the constructor and may be null.
        /// </summary>
        private readonly Guid? _notificationId;
        public Guid? NotificationId
        {
            get
            {
                return _notificationId;
            }
        }

        private bool _isModal;
        public bool IsModal
        {
            get
            {
                return _isModal;
            }
            set
            {
                if (_isModal == value)
                {
                    return;
                }
                _isModal = value;
                this.RaisePropertyChanged(() => IsModal);
            }
        }

        /// <summary>
        /// Starts true, unlike the other flags of this class.
        /// </summary>
        private bool _stayOpen = true;
        public bool StayOpen
        {
            get { return _stayOpen; }
            set
            {
                if (_stayOpen == value)
                {
                    return;
                }
                _stayOpen = value;
                this.RaisePropertyChanged(() => StayOpen);
            }
        }

        private bool _isHorizontallyOriented;
        public bool IsHorizontallyOriented
        {
            get
            {
                return _isHorizontallyOriented;
            }
            set
            {
                if (_isHorizontallyOriented == value)
                {
                    return;
                }
                _isHorizontallyOriented = value;
                this.RaisePropertyChanged(() => IsHorizontallyOriented);
                // IsVerticaleOriented is computed from this flag, so both notifications are raised
                // together.
                this.RaisePropertyChanged(() => IsVerticaleOriented);
            }
        }

        public bool IsVerticaleOriented
        {
            get { return !IsHorizontallyOriented; }
        }

        private bool _isInputMessageBox;
        public bool IsInputMessageBox
        {
            get { return _isInputMessageBox; }
            set
            {
                if (_isInputMessageBox == value)
                {
                    return;
                }
                _isInputMessageBox = value;

                this.RaisePropertyChanged(() => IsInputMessageBox);
            }
        }

        private List<Guid> _inputMessageBoxOptionalButton;

        public List<Guid> InputMessageBoxOptionalButton
        {
            get
            {
                return _inputMessageBoxOptionalButton;
            }
            set
            {
                // Object.Equals on two List instances compares references. Adding keys to the
                // current list and assigning it again returns here without a refresh; assigning a
                // new list refreshes button state, because IsMessageBoxButtonEnabled reads it.
                if (Object.Equals(value, _inputMessageBoxOptionalButton))
                {
                    return;
                }
                _inputMessageBoxOptionalButton = value;

                RefreshButtonState();
            }
        }

        public ObservableConcurrentCollection<WorkflowMessageBoxButtonDataContract> ButtonList
        {
            get
            {
                return this._buttonList;
            }
            set
            {
                // There is no equality guard, so assigning the same collection still raises
                // PropertyChanged, which ForceWpfToRefreshButtonListCollection relies on.
                this._buttonList = value;
                this.RaisePropertyChanged(() => ButtonList);
                RefreshButtonState();
            }
        }
        /// <summary>
        /// Bound to each button with that button as parameter; its predicate ButtonDisable decides
        /// per button when the box is horizontal.
        /// </summary>
        public DelegateCommand<WorkflowMessageBoxButtonDataContract> ButtonCommand
        {
            get;
            set;
        }

        public virtual string MessageText
        {
            get
            {
                if (!string.IsNullOrEmpty(_message.LocalisedString))
                {
                    // The pattern matches a line break followed by one or more identical breaks
                    // and keeps one. So "A\n\n\nB" becomes "A\nB", "A\r\n\r\nB" becomes "A\r\nB",
                    // and a single break is left alone.
                    return Regex.Replace(_message.LocalisedString, @"(\r?\n)\1+", "$1");
                }
                return string.Empty;
            }
        }

        public virtual string SubTagMessage
        {
            get
            {
                // The sub-tag message is optional; when it is null an empty string is returned so
                // the binding shows nothing.
                if (_subTagMessage != null)
                {
                    return _subTagMessage.LocalisedString;
                }
                return string.Empty;
            }
        }

        public bool HideButtonListView
        {
            // A horizontal box always reports the list hidden, whatever _hideButtonListView holds.
            get { return _hideButtonListView || IsHorizontallyOriented; }
        }

        private string _inputMessageText;

        public string InputMessageText
        {
            get { return _inputMessageText; }
            set
            {
                if (value == _inputMessageText)
                {
                    return;
                }
                _inputMessageText = value;
                this.RaisePropertyChanged(() => InputMessageText);
                // Needed because in horizontal input boxes an empty InputMessageText disables
                // buttons through IsMessageBoxButtonEnabled.
                RefreshButtonState();
            }
        }

        public string DetailMessageText
        {
            get { return _detailMessage.LocalisedString; }
        }

        public Visibility DetailMessageVisible
        {
            get
            {
                // Collapsed when the detail string is null or empty, so no empty detail area is
                // shown.
                return (string.IsNullOrEmpty(_detailMessage.LocalisedString)) ? Visibility.Collapsed : Visibility.Visible;
            }
        }

        public override void OnLanguageChange(CultureInfo e)
        {
            base.OnLanguageChange(e);

            // To force wpf to refresh the collections
            ForceWpfToRefreshButtonListCollection();
            // These getters compute their text on each read with no stored copy, so raising
            // PropertyChanged is enough for bindings to pick up the new language.
            this.RaisePropertyChanged(() => MessageText);
            this.RaisePropertyChanged(() => DetailMessageText);
            this.RaisePropertyChanged(() => DetailMessageTitle);
            ForceWpfToRefreshDetailMessageListCollection();
            this.RaisePropertyChanged(() => ButtonListTitle);
            this.RaisePropertyChanged(() => ApplyOptionButtonText);
            this.RaisePropertyChanged(() => CloseButtonText);
            this.RaisePropertyChanged(() => ButtonCommandText);
        }

        private void ForceWpfToRefreshButtonListCollection()
        {
            // Setting ButtonList to null and then back raises PropertyChanged twice, so bindings
            // on the list are reset and its items read again with their current localized text.
            // RefreshButtonState runs after each assignment.
            var temp = ButtonList;
            ButtonList = null;
            ButtonList = temp;
        }

        protected void ForceWpfToRefreshDetailMessageListCollection()
        {
            // GetDefaultView returns null for a null source, so the null-conditional skips the
            // refresh while DetailMessageList is unset. Refresh re-reads the items so localized
            // entries are redrawn.
            var defaultView = CollectionViewSource.GetDefaultView(DetailMessageList);
            defaultView?.Refresh();
        }
        #endregion property

        #region constructor

        protected MessageBoxViewModelBase(Guid? notificationId, IEnumerable<WorkflowMessageBoxButtonDataContract> buttons,
             SoftwareLanguageDictionary detailMessage, SoftwareLanguageDictionary message, WorkflowMessage workflowMessage,
            SoftwareLanguageDictionary subTagMessage)
        {
            _notificationId = notificationId;
            _detailMessage = detailMessage;
            _message = message;
            _subTagMessage = subTagMessage;
            // Order matters here. ButtonList is assigned before ButtonCommand and the batch
            // command fields exist, so the RefreshButtonState call in its setter meets null
            // commands, which the null-conditionals there tolerate. SetFocusedButtonOnOpen then
            // needs the list already in place.
            ButtonList = new ObservableConcurrentCollection<WorkflowMessageBoxButtonDataContract>(buttons);
            SetFocusedButtonOnOpen(workflowMessage?.DefaultButton);
            // ButtonDisable is the can-execute predicate: it returns true when the button may run.
            ButtonCommand = new DelegateCommand<WorkflowMessageBoxButtonDataContract>(ButtonPressed, ButtonDisable);
            // Default label for the apply command, looked up by resource key; the public setter
            // lets callers replace it.
            ButtonCommandText = SoftwareLanguageDictionary.GetLocalizedMessage(Resources.MessageBoxViewModel.ResourceManager, "ApplyButton_Content");
            ViewHyperlinkCommand = new DelegateCommand(ViewHyperlinkExecute);
            _applyAllRequestDataCommand = new DelegateCommand<ReadOnlyObservableCollection<object>>(ApplyAllRequestDataCommandExecute, ApplyAllRequestDataCommandCanExecute);
            // The other three batch commands have no predicate, so Prism's DelegateCommand treats
            // them as always executable; only apply-all consults the handler.
            _applyOptionAllRequestDataCommand = new DelegateCommand<ReadOnlyObservableCollection<object>>(ApplyOptionAllRequestDataCommandExecute);
            _cancelAllRequestDataCommand = new DelegateCommand<ReadOnlyObservableCollection<object>>(CancelAllRequestDataCommandExecute);
            _createNewWorkOrderAllRequestDataCommand = new DelegateCommand<ReadOnlyObservableCollection<object>>(CreateNewWorkOrderAllRequestDataCommandExecute);
        }

        private void ApplyAllRequestDataCommandExecute(ReadOnlyObservableCollection<object> items)
        {
            // With no handler, executing a batch command does nothing.
            if (BatchCommandsHandler != null)
            {
                BatchCommandsHandler.ApplyAllRequestDataCommand.Execute(items);
            }
        }

        private bool ApplyAllRequestDataCommandCanExecute(ReadOnlyObservableCollection<object> items)
        {
            // With no handler, CanExecute is true, so apply-all stays enabled but its Execute does
            // nothing. With a handler the decision is delegated, which is why RefreshButtonState
            // also raises the handler's CanExecuteChanged.
            return (BatchCommandsHandler == null ||
                    BatchCommandsHandler.ApplyAllRequestDataCommand.CanExecute(items));
        }

        private void ApplyOptionAllRequestDataCommandExecute(ReadOnlyObservableCollection<object> items)
        {
            if (BatchCommandsHandler != null)
            {
                BatchCommandsHandler.ApplyOptionAllRequestDataCommand.Execute(items);
            }
        }

        private void CancelAllRequestDataCommandExecute(ReadOnlyObservableCollection<object> items)
        {
            if (BatchCommandsHandler != null)
            {
                BatchCommandsHandler.CancelAllRequestDataCommand.Execute(items);
            }
        }

        private void CreateNewWorkOrderAllRequestDataCommandExecute(ReadOnlyObservableCollection<object> items)
        {
            if (BatchCommandsHandler != null)
            {
                BatchCommandsHandler.CreateNewWorkOrderAllRequestDataCommand.Execute(items);
            }
        }

        private void SetFocusedButtonOnOpen(string defaultButton)
        {
            // Sets IsFirst on one button: the first whose Key equals defaultButton, or else the
            // first in the list. With keys "Yes" and "No", a default of "No" marks No, while
            // "Later", null or empty marks Yes. An empty list marks nothing.
            if (ButtonList != null && ButtonList.Count >= 1)
            {
                WorkflowMessageBoxButtonDataContract focusedButton = null;
                if (!string.IsNullOrEmpty(defaultButton))
                {
                    focusedButton = ButtonList.FirstOrDefault(i => i.Key == defaultButton);
                }
                (focusedButton ?? ButtonList[0]).IsFirst = true;
            }
        }
        #endregion constructor

        #region command

        /// <summary>
        /// When true, IsMessageBoxButtonEnabled skips its horizontal checks and allows every
        /// button.
        /// </summary>
        public bool IsMessageBoxButtonAlwaysEnabled { get; set; }

        protected virtual void ButtonPressed(WorkflowMessageBoxButtonDataContract button)
        {
            // Writes the field directly, because the SelectedItem setter would call back into
            // ButtonPressed.
            _selectedItem = button;

            // Clearing CommandIsEnabled makes ButtonDisable return false for every button, and
            // RefreshButtonState pushes that to the UI, so a second click or a second SelectedItem
            // change is ignored. Nothing in this class sets the flag back to true.
            CommandIsEnabled = false;
            RefreshButtonState();

            ActionOnButtonPressed(button, ButtonActionId.Apply);
        }

        /// <summary>
        /// Close pressed: like ButtonPressed, but it cancels, with the selected action as button
        /// (as the dashboard's cancel-all does).
        /// </summary>
        protected virtual void ClosePressed()
        {
            // Unlike ButtonPressed, _selectedItem is left untouched, and the button passed on is
            // SelectedAction, which is null if no action was chosen.
            CommandIsEnabled = false;
            RefreshButtonState();

            ActionOnButtonPressed(SelectedAction, ButtonActionId.Cancel);
        }

        /// <summary>
        /// Shared gate read by ButtonDisable and the SelectedItem setter; being protected, derived
        /// classes can set it.
        /// </summary>
        protected bool CommandIsEnabled = true;

        public virtual void RefreshButtonState()
        {
            // Raises CanExecuteChanged on the per-button command, on the handler's apply-all
            // command and on this box's apply-all command, whose predicate reads the handler's.
            // The null-conditionals cover calls made before the constructor creates the commands,
            // and a missing handler.
            ButtonCommand?.RaiseCanExecuteChanged();
            BatchCommandsHandler?.ApplyAllRequestDataCommand.RaiseCanExecuteChanged();
            ApplyAllRequestDataCommand?.RaiseCanExecuteChanged();
        }

        protected WorkflowMessageBoxButtonDataContract _selectedItem;

        public WorkflowMessageBoxButtonDataContract SelectedItem
        {
            get { return _selectedItem; }
            set
            {
                // The setter never stores the value itself. A selection made while commands are
                // enabled counts as a press, including a null value, and one made after a press is
                // dropped.
                if (CommandIsEnabled)
                {
                    ButtonPressed(value);
                }
            }
        }

        private WorkflowMessageBoxButtonDataContract _selectedAction;
        public WorkflowMessageBoxButtonDataContract SelectedAction
        {
            get { return _selectedAction; }
            set
            {
                // A reference comparison: only a different instance raises change and refreshes
                // command state, which matters because vertical boxes enable buttons only when
                // SelectedAction is not null.
                if (_selectedAction != value)
                {
                    _selectedAction = value;
                    this.RaisePropertyChanged(() => SelectedAction);
                    RefreshButtonState();
                }
            }
        }

        /// <summary>
        /// To be overriden in derived classes. Implements various actions when button is pressed.
        /// </summary>
        /// <param name="button"></param>
        /// <param name="buttonActionId"></param>
        protected virtual void ActionOnButtonPressed(WorkflowMessageBoxButtonDataContract button,
            ButtonActionId buttonActionId
            )
        {
            return;
        }

        protected virtual bool IsMessageBoxButtonEnabled(WorkflowMessageBoxButtonDataContract button)
        {
            // Starts true. The checks below apply only when the box is horizontal and not forced
            // on by IsMessageBoxButtonAlwaysEnabled.
            bool canExecute = true;

            if (IsHorizontallyOriented && !IsMessageBoxButtonAlwaysEnabled)
            {
                if (IsInputMessageBox
                    && string.IsNullOrEmpty(InputMessageText))
                {
                    canExecute = false;
                }
                // This check runs after the input check and can set canExecute back to true, so a
                // listed button stays enabled even when the input is empty. Example: in a
                // horizontal input box with empty text and a list holding the Guid parsed from a
                // button's Key, that button gives true. A button whose Key is not a Guid or is not
                // listed gives false.
                if (InputMessageBoxOptionalButton != null
                    && InputMessageBoxOptionalButton.Any())
                {
                    Guid buttonKey;
                    if (button != null
                        && !string.IsNullOrEmpty(button.Key)
                        && Guid.TryParse(button.Key, out buttonKey)
                        && InputMessageBoxOptionalButton.Contains(buttonKey))
                    {
                        canExecute = true;
                    }
                }
            }

            return canExecute;
        }

        protected virtual bool ButtonDisable(WorkflowMessageBoxButtonDataContract button)
        {
            // Horizontal boxes judge each button on its own; vertical boxes enable the command for
            // any button once an action is selected.
            if (IsHorizontallyOriented)
            {
                return CommandIsEnabled && IsMessageBoxButtonEnabled(button);
            }
            else
            {
                return CommandIsEnabled && SelectedAction != null;
            }
        }
        #endregion command

        #region IMessageBoxBatchCommands

        bool _isVerticaleOrientedAndHasApplyOptions;
        /// <summary>
        /// Set from outside; in this class these flags only raise change notifications and do not
        /// affect command state.
        /// </summary>
        public bool IsVerticaleOrientedAndHasApplyOptions
        {
            get { return _isVerticaleOrientedAndHasApplyOptions; }
            set
            {
                if (_isVerticaleOrientedAndHasApplyOptions == value)
                {
                    return;
                }
                _isVerticaleOrientedAndHasApplyOptions = value;
                this.RaisePropertyChanged(() => IsVerticaleOrientedAndHasApplyOptions);
            }
        }

        bool _isVerticaleOrientedAndHasCancel;
        public bool IsVerticaleOrientedAndHasCancel
        {
            get { return _isVerticaleOrientedAndHasCancel; }
            set
            {
                if (_isVerticaleOrientedAndHasCancel == value)
                {
                    return;
                }
                _isVerticaleOrientedAndHasCancel = value;
                this.RaisePropertyChanged(() => IsVerticaleOrientedAndHasCancel);
            }
        }

        private bool _isCreateNewWorkOrderButtonVisible;
        public bool IsCreateNewWorkOrderButtonVisible
        {
            get { return _isCreateNewWorkOrderButtonVisible; }
            set
            {
                if (_isCreateNewWorkOrderButtonVisible == value)
                {
                    return;
                }
                _isCreateNewWorkOrderButtonVisible = value;
                this.RaisePropertyChanged(() => IsCreateNewWorkOrderButtonVisible);
            }
        }

        /// <summary>
        /// PositiveInfinity means no height limit in WPF layout. CompareTo treats NaN as equal to
        /// NaN, unlike ==, so assigning NaN twice raises only one notification.
        /// </summary>
        private double _maxHeight = double.PositiveInfinity;
        public double MaxHeight
        {
            get
            {
                return _maxHeight;
            }
            set
            {
                if (_maxHeight.CompareTo(value) == 0)
                {
                    return;
                }
                _maxHeight = value;
                this.RaisePropertyChanged(() => MaxHeight);
            }
        }

        private bool _hasTooltip;
        public bool HasTooltip
        {
            get { return _hasTooltip; }
            set
            {
                if (_hasTooltip == value)
                {
                    return;
                }
                _hasTooltip = value;
                this.RaisePropertyChanged(() => HasTooltip);
            }
        }

        private Visibility _detailListVisible = Visibility.Collapsed;
        public Visibility DetailListVisible
        {
            get
            {
                return _detailListVisible;
            }
            set
            {
                if (_detailListVisible == value)
                {
                    return;
                }
                _detailListVisible = value;
                this.RaisePropertyChanged(() => DetailListVisible);
            }
        }

        public SoftwareLanguageDictionary DetailMessageTitle
        {
            get;
            set;
        }

        /// <summary>
        /// Virtual so derived classes can supply the list;
        /// ForceWpfToRefreshDetailMessageListCollection refreshes its default view.
        /// </summary>
        public virtual ObservableConcurrentCollection<object> DetailMessageList
        {
            get;
            set;
        }

        public virtual SoftwareLanguageDictionary ButtonListTitle
        {
            get;
            set;
        }

        public SoftwareLanguageDictionary ButtonCommandText
        {
            get; set;
        }

        public SoftwareLanguageDictionary ApplyOptionButtonText
        {
            get; set;
        }

        public SoftwareLanguageDictionary CloseButtonText
        {
            get; set;
        }

        private SoftwareLanguageDictionary _closeAllButtonText;
        public SoftwareLanguageDictionary CloseAllButtonText
        {
            // Falls back to CloseButtonText until a value is set; assigning null restores the
            // fallback.
            get { return _closeAllButtonText ?? CloseButtonText; }
            set
            {
                _closeAllButtonText = value;
                this.RaisePropertyChanged(() => CloseAllButtonText);
            }
        }

        public SoftwareLanguageDictionary CreateNewWorkOrderButtonText
        {
            get; set;
        }

        private SoftwareLanguageDictionary _createNewWorkOrderAllButtonText;
        public SoftwareLanguageDictionary CreateNewWorkOrderAllButtonText
        {
            // Falls back to CreateNewWorkOrderButtonText until a value is set; assigning null
            // restores the fallback.
            get { return _createNewWorkOrderAllButtonText ?? CreateNewWorkOrderButtonText; }
            set
            {
                _createNewWorkOrderAllButtonText = value;
                this.RaisePropertyChanged(() => CreateNewWorkOrderAllButtonText);
            }
        }

        public DelegateCommand<WorkflowMessageBoxButtonDataContract> ApplyOptionCommand
        {
            get; set;
        }

        public DelegateCommand CloseCommand
        {
            get; set;
        }

        public DelegateCommand CreateNewWorkOrderCommand
        {
            get; set;
        }

        /// <summary>
        /// The object the batch commands forward to. While it is null, those commands do nothing
        /// and apply-all reports itself executable.
        /// </summary>
        public IMessageBoxBatchCommands BatchCommandsHandler
        {
            get; set;
        }

        public bool HideRespondAll
        {
            get; set;
        }

        /// <summary>
        /// Only derived classes can set it.
        /// </summary>
        public string RequestName
        {
            get; protected set;
        }

        #endregion

        #region ImageSource

        private string _imageSource;
        public string ImageSource
        {
            get { return _imageSource; }
            set
            {
                if (_imageSource == value)
                {
                    return;
                }
                _imageSource = value;
                this.RaisePropertyChanged(() => ImageSource);
            }
        }

        private double _imageWidth;
        public double ImageWidth
        {
            get { return _imageWidth; }
            set
            {
                if (_imageWidth == value)
                {
                    return;
                }
                _imageWidth = value;
                this.RaisePropertyChanged(() => ImageWidth);
            }
        }

        private double _imageHeight;
        public double ImageHeight
        {
            get { return _imageHeight; }
            set
            {
                if (_imageHeight == value)
                {
                    return;
                }
                _imageHeight = value;
                this.RaisePropertyChanged(() => ImageHeight);
            }
        }

        #endregion

        #region Hyperlink

        private SoftwareLanguageDictionary _hyperlinkText;
        public SoftwareLanguageDictionary HyperlinkText
        {
            get { return _hyperlinkText; }
            set
            {
                if (_hyperlinkText == value)
                {
                    return;
                }
                _hyperlinkText = value;
                this.RaisePropertyChanged(() => HyperlinkText);
            }
        }

        private string _hyperlinkUrl;
        public string HyperlinkUrl
        {
            get { return _hyperlinkUrl; }
            set
            {
                if (_hyperlinkUrl == value)
                {
                    return;
                }
                _hyperlinkUrl = value;
                this.RaisePropertyChanged(() => HyperlinkUrl);
            }
        }

        public DelegateCommand ViewHyperlinkCommand
        {
            get; private set;
        }

        private void ViewHyperlinkExecute()
        {
            // Passes HyperlinkUrl to Process.Start as given; ViewHyperlinkCommand has no
            // can-execute predicate, so this runs even while HyperlinkUrl is null.
            Process.Start(HyperlinkUrl);
        }

        #endregion
    }
}
