/*
 * Collects a cancellation reason and an optional note in a popup, then reports the user's choice
 * by raising a CloseCancelReasonEvent. A Navigate request that carries a CancelReasonType
 * parameter prepares the view model: it records the current UTC time and the current user, clears
 * the selected reason and the note text, and refreshes the bound properties. The list of reasons
 * is read from the CDM data handler the first time it is needed and then cached. Save is enabled
 * only while a reason is selected and sends the reason, note, type, user and date in the event
 * argument, while cancel sends only SaveReason = false.
 */
using System;
using System.Linq;
using System.Windows.Input;
using Infrastructure.Common.Helpers;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Workflow.Notification;
using Infrastructure.Workflow.Client.Enum;
using Infrastructure.WPF.ViewModelService.Validation;
using Microsoft.Practices.Prism.Commands;
using Pharmacy.DataContract.Note;
using Pharmacy.DataContract.Prescription.Enum;
using static Pharmacy.Presentation.Container.Event.CancelReasonViewModelEvent;
using Pharmacy.Presentation.Container.Event.Prescription.Argument;
using Pharmacy.Presentation.Container.Interface;
using Pharmacy.Presentation.ViewModel.Resources;
using Pharmacy.Presentation.ViewModelService.Converter;
using Pharmacy.Presentation.ViewModelService.Navigation;
using Pharmacy.Presentation.ViewportManager;

namespace Pharmacy.Presentation.ViewModel
{
    [System.ComponentModel.TypeConverter(typeof(ViewModelConverter<CancelReasonViewModel, ICancelReasonViewModel>))]
    public class CancelReasonViewModel : Container.ContainerViewModel, ICancelReasonViewModel
    {
        /// <summary>
        /// The handler factory is wrapped in Lazy so the CDM handler is created only when
        /// ReasonList is first read, not when the view model is constructed.
        /// </summary>
        private readonly System.Lazy<DataHandler.ICdmDataHandler> _cdmHandler;

        private readonly DelegateCommand _saveCommand;
        private readonly ICommand _cancelCommand;

        public string ShellSmartPopupRegion => "NotificationCancelReasonRegion";

        #region Properties

        private DataHandler.ICdmDataHandler CdmHandler => _cdmHandler.Value;

        public CancelReasonViewModel(Func<DataHandler.ICdmDataHandler> cdmHandler) : base(typeof(CancelReasonViewModel).Name)
        {
            _cdmHandler = new System.Lazy<DataHandler.ICdmDataHandler>(cdmHandler);
            // CanSaveExecute controls whether Save can run; the SelectedReason setter calls
            // RaiseCanExecuteChanged so the button is checked again each time the choice changes.
            _saveCommand = new DelegateCommand(new System.Action(DoSave), CanSaveExecute);
            _cancelCommand = new DelegateCommand(DoCancel);
        }

        /// <summary>
        /// Assigned only when the navigation parameters contain a WorkflowNotification entry, so
        /// otherwise it keeps the value from an earlier navigation.
        /// </summary>
        private WorkflowNotification WorkflowNotification { get; set; }
        private CancelReasonType ReasonType { get; set; }
        private Guid UserUniqueId { get; set; }
        /// <summary>
        /// Captured as UTC in OnNavigatedTo; CancelledDateTime converts it to local time for
        /// display, while DoSave sends the UTC value unchanged.
        /// </summary>
        private DateTime CancelledDate { get; set; }
        private string UserName { get; set; }

        /// <summary>
        /// Read from the live user context on every get, whereas UserName is captured once at
        /// navigation and is the value sent on save.
        /// </summary>
        public string CancelledBy => ViewModelFactory.UserContextManager.Current.FullName;

        /// <summary>
        /// Combines the local short date and short time with a space, e.g. a local time of 14:05 on
        /// 3 March gives "3/3/&lt;year&gt; 2:05 PM" under en-US formatting.
        /// </summary>
        public string CancelledDateTime => string.Format("{0} {1}", CancelledDate.ToLocalTime().ToShortDateString(), CancelledDate.ToLocalTime().ToShortTimeString());

        private ListItemDataContract _selectedReason;

        public ListItemDataContract SelectedReason
        {
            get { return _selectedReason; }
            set
            {
                // After storing the value, this notifies Save and the required-field marker, so
                // both follow the selection without a separate refresh.
                _selectedReason = value;
                RaisePropertyChanged(() => SelectedReason);
                SaveCommand.RaiseCanExecuteChanged();
                RaisePropertyChanged(() => IsReasonRequiredFieldVisible);
            }
        }

        private ListItemDataContract[] _reasonList;

        public ListItemDataContract[] ReasonList
        {
            get
            {
                // The list is cached after the first successful read; if the handler returns null,
                // the next get queries it again.
                if (_reasonList == null)
                {
                    _reasonList = CdmHandler.ReadAllDispenseReversalReason();
                }

                return _reasonList;
            }
            set
            {
                _reasonList = value;
                RaisePropertyChanged(() => ReasonList);
            }
        }

        private NoteDataContract _currentNote;

        public NoteDataContract CurrentNote
        {
            get
            {
                // Calling this with false makes sure the getter never returns null: a missing note
                // is replaced by an empty NoteDataContract, but no detail is created.
                ValidateCurrentNote(false);
                return _currentNote;
            }
            set
            {
                _currentNote = value;
                ValidateCurrentNote(false);
                // Raising with string.Empty notifies every property, so NoteText and the other
                // bindings read the new note again.
                RaisePropertyChanged(string.Empty); //redraw all NoteText field
            }
        }

        public string NoteText
        {
            get
            {
                // Shows an empty box when the note has no details, without creating one.
                if (CurrentNote.NoteDetails == null || !CurrentNote.NoteDetails.Any())
                {
                    return string.Empty;
                }

                return CurrentNote.NoteDetails[0].Text;
            }
            set
            {
                // Creates a one-element NoteDetails array when none exists, so writing element 0
                // works on a new note.
                ValidateCurrentNote(true);
                CurrentNote.NoteDetails[0].Text = value;
                RaisePropertyChanged(() => NoteText);
                SaveCommand.RaiseCanExecuteChanged();
            }
        }

        /// <summary>
        /// Replaces a null note with a new one. When createNoteDetail is true, it also replaces
        /// null or empty NoteDetails with one blank detail. Existing details are left as they are.
        /// </summary>
        private void ValidateCurrentNote(bool createNoteDetail)
        {
            if (_currentNote == null)
            {
                _currentNote = new NoteDataContract();
            }

            if ((_currentNote.NoteDetails == null || (_currentNote.NoteDetails != null && !_currentNote.NoteDetails.Any())) && createNoteDetail)
            {
                _currentNote.NoteDetails = new NoteDetailDataContract[1] { new NoteDetailDataContract() };
            }
        }

        public bool IsReasonRequiredFieldVisible
        {
            // True while nothing is selected, which shows the required-field marker.
            get { return SelectedReason == null; }
        }

        #endregion

        #region Buttons

        #region Save

        public DelegateCommand SaveCommand
        {
            get { return _saveCommand; }
        }

        public void DoSave()
        {
            // Through SaveCommand this runs only while CanSaveExecute holds, so SelectedReason is
            // expected to be non-null when its UniqueId is read below.
            IsInError = false;

            Raise(new CloseCancelReasonEvent(this, new CloseCancelReasonArgument
            {                
                SaveReason = true,

                CancelDate = (DateTime?)CancelledDate,
                CancelReason = (Guid?)SelectedReason.UniqueId,
                Note = CurrentNote,
                Type = ReasonType,
                UserUniqueId = (Guid?)UserUniqueId,
                UserName = UserName
            }));
        }

        protected virtual bool CanSaveExecute()
        {
            return SelectedReason != null;
        }

        #endregion

        #region Cancel

        public ICommand CancelCommand
        {
            get { return _cancelCommand; }
        }

        public void DoCancel()
        {
            // Only SaveReason is set, so every other field of the argument keeps its default
            // value.
            Raise(new CloseCancelReasonEvent(this, new CloseCancelReasonArgument
            {
                SaveReason = false
            }));
        }

        #endregion

        #endregion

        #region Navigation

        protected override bool IsNavigationTarget(NavigationRequestType requestType, ViewParameterCollection parameterCollection)
        {
            // Only Navigate requests whose parameters contain a key equal to the CancelReasonType
            // type name target this view model.
            return requestType == NavigationRequestType.Navigate
                && parameterCollection.ContainsKey(typeof(CancelReasonType).Name);
        }

        protected override NavigationResult OnNavigatedTo(NavigationRequestType requestType, ViewParameterCollection parameterCollection)
        {
            var result = false;
            switch (requestType)
            {
                case NavigationRequestType.Navigate:
                    if (parameterCollection.ContainsKey(typeof(CancelReasonType).Name))
                    {
                        if (parameterCollection.ContainsKey(typeof(WorkflowNotification).Name))
                        {
                            WorkflowNotification = (WorkflowNotification)parameterCollection[typeof(WorkflowNotification).Name];
                        }

                        // This is a direct cast, so the parameter stored under this key must be a
                        // CancelReasonType.
                        ReasonType = (CancelReasonType)parameterCollection[typeof(CancelReasonType).Name];
                        CancelledDate = DateTime.UtcNow;
                        UserUniqueId = ViewModelFactory.UserContextManager.Current.UserUid;
                        UserName = ViewModelFactory.UserContextManager.Current.FullName;

                        // Both resets go through the setters: Save becomes disabled, and the kept
                        // note object gets its first detail's text cleared, with that detail
                        // created if it was missing.
                        SelectedReason = null;
                        NoteText = "";

                        // This notifies the view only; the cached reason list is not reloaded.
                        RaisePropertyChanged(() => ReasonList);
                        RaisePropertyChanged(() => SelectedReason);
                        RaisePropertyChanged(() => NoteText);
                        RaisePropertyChanged(() => CancelledDateTime);
                        RaisePropertyChanged(() => CancelledBy);

                        result = true;
                    }
                    break;

                // Refresh and all other request types leave the state untouched and report a false
                // result.
                case NavigationRequestType.Refresh:
                default:
                    break;
            }

            return new NavigationResult(result);
        }

        #endregion
    }
}
