/*
 * Backs the dialog that records a prescription status change or discontinuation: a reason picked
 * from a list the controller loads, a status date with an optional release date, a prescriber
 * chosen through a child search view model, and a note. Callers set it up through
 * SetPrescriptionStatusChangeData, ShowReadOnlyPrescriptionStatusChange (tooltip mode) or
 * InitializePrescriptionStatusChangeData. Each of these runs ApplyParams before loading reasons,
 * so the stored reason id can be re-selected once the list arrives. Property setters revalidate
 * the dates against each other, the selected reason and the prescription's last pickup and written
 * dates, and they refresh whether save can run. Save and cancel both end by raising
 * CloseDiscontinuationEvent. Save carries the reason, dates, prescriber and a stamped note, while
 * cancel, which an inactive application also triggers, marks that nothing is saved.
 */
using Infrastructure.Common.Enums;
using Infrastructure.Common.Exception;
using Infrastructure.DataContract;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Enum;
using Infrastructure.WPF.ViewModelService.DirtyFlag;
using Infrastructure.WPF.ViewModelService.Event;
using Infrastructure.WPF.ViewModelService.Validation;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Regions;
using Pharmacy.DataContract;
using Pharmacy.DataContract.Common;
using Pharmacy.DataContract.Note;
using Pharmacy.DataContract.Prescription;
using Pharmacy.DataContract.Transaction;
using Pharmacy.DataContract.Transaction.Enum;
using Pharmacy.DataContract.Prescription;
using Pharmacy.Presentation.Common;
using Pharmacy.Presentation.Container;
using Pharmacy.Presentation.Container.Event.Prescription;
using Pharmacy.Presentation.Container.Event.Prescription.Argument;
using Pharmacy.Presentation.Container.Interface;
using Pharmacy.Presentation.Container.Interface.Prescription;
using Pharmacy.Presentation.Module.Prescription.Controllers.Interfaces;
using Pharmacy.Presentation.Module.Prescription.Resources;
using Pharmacy.Presentation.ViewModel;
using Pharmacy.Presentation.ViewModel.Interface;
using Pharmacy.Presentation.ViewModelService.Converter;
using Pharmacy.Presentation.ViewModelService.Navigation;
using NavigationResult = Pharmacy.Presentation.ViewModelService.Navigation.NavigationResult;
using Pharmacy.Presentation.ViewportManager;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Input;
using System.Windows.Threading;
using Pharmacy.Presentation.PrismEvent;
using static Pharmacy.Presentation.Container.Event.Prescription.PrescriptionStatusChangeViewModelEvent;

namespace Pharmacy.Presentation.Module.Prescription.ViewModels
{   
	[TypeConverter(typeof(ViewModelConverter<PrescriptionStatusChangeViewModel, IPrescriptionStatusChangeViewModel>))]
	public partial class PrescriptionStatusChangeViewModel : ContainerViewModel, IPrescriptionStatusChangeViewModel
	{
		#region Fields

		/// <summary>
		/// Its CanExecute is CanSaveExecute, so every setter that changes the reason, prescriber,
		/// note or stoppable flag calls RaiseCanExecuteChanged on it.
		/// </summary>
		private readonly DelegateCommand _saveCommand;
		private readonly ICommand _cancelCommand;
        private readonly DispatcherTimer _waitKeyPressTimer;
        private bool _disposed;
		/// <summary>
		/// These two dates come from ApplyParams and only bound the status date in
		/// ValidateRxStatusDate; they are stored as given and converted to local time when
		/// compared.
		/// </summary>
		private DateTime? _prescriptionLastPickupDateTime;
		private DateTime? _prescriptionWrittenDateTime;
		/// <summary>
		/// Reason id received through ApplyParams; UpdateReasonList uses it to re-select the
		/// matching item once the reason list is loaded.
		/// </summary>
		private Guid? _discontinuationReason;

		/// <summary>
		/// Timer interval in milliseconds.
		/// </summary>
		private const int MaximumDelayWait = 500;  

		private readonly Lazy<IPrescriberSearchViewModel> _lazyPrescriberSearchViewModel;
		private bool _prescriberIsUnavailable;

		private bool _isEHROnly;

		/// <summary>
		/// The controller factory runs only on first access to Controller, so constructing this
		/// view model does not create a controller.
		/// </summary>
		private readonly Lazy<IPrescriptionStatusChangeController> _controller;

		#endregion

		private IPrescriptionStatusChangeController Controller
		{
			get { return _controller.Value; }
		}

        public PrescriptionStatusChangeViewModel(Func<IPrescriptionStatusChangeController> controller)
            : base(typeof(PrescriptionStatusChangeViewModel).Name)
		{
			StatusDateErrorMessageVisible = false;
			// Wrapping the factory in Lazy defers controller creation until reasons or pending
			// transactions are first requested.
			_controller = new Lazy<IPrescriptionStatusChangeController>(controller);

			_saveCommand = new DelegateCommand(DoSave, CanSaveExecute);
			_cancelCommand = new DelegateCommand(DoCancel);

			// The timer is created disabled at ApplicationIdle priority on the current dispatcher;
			// its tick handler only stops it.
			_waitKeyPressTimer = new DispatcherTimer(new TimeSpan(0, 0, 0, 0, MaximumDelayWait),  DispatcherPriority.ApplicationIdle, OnWaitKeyPressTimerElapsed, Dispatcher.CurrentDispatcher)
            {
                IsEnabled = false
            };

			// Obtiens une nouvelle instance du ViewModel à chaque fois et de ses enfants grâce au paramètre newInstance = true.
            _lazyPrescriberSearchViewModel = GetViewModelFactory<IPrescriberSearchViewModel>(true);

            // When the application goes inactive the dialog closes as a cancel, raising the same
            // no-save close event as the cancel button.
            EventManager.Subscribe<ApplicationInactiveEvent>(e =>
            {
                DoCancel();
            });
        }

        /// <summary>
        /// The finalizer passes false, so only the _disposed flag is set and the timer is left
        /// untouched.
        /// </summary>
        ~PrescriptionStatusChangeViewModel()
        {
            // Do not re-create Dispose clean-up code here.
            // Calling Dispose(false) is optimal in terms of
            // readability and maintainability.
            DisposeObject(false);
        }

        /// <summary>
        /// Repeated calls are ignored through _disposed. The timer is stopped and its tick handler
        /// detached only when disposing is true.
        /// </summary>
        private void DisposeObject(bool disposing)
        {
            // Check for a previous call to Dispose (method may be called multiple times)
            if (_disposed)
            {
                return;
            }

            // If disposing equals true, dispose all managed
            // and unmanaged resources.
            if (disposing)
            {
                // Stop the timer, remove the event handler instance
                _waitKeyPressTimer.Stop();
                _waitKeyPressTimer.Tick -= OnWaitKeyPressTimerElapsed;
            }

            _disposed = true;
        }

        private void OnWaitKeyPressTimerElapsed(object sender, EventArgs e)
        {
            _waitKeyPressTimer.Stop();
        }

        #region Health professional

        private IPrescriberSearchViewModel _prescriberSearchViewModel;
		/// <summary>
		/// Resolved on first access from a factory that yields a new instance for this view model,
		/// and its two events are hooked up only at that point, so handlers are attached once.
		/// </summary>
		public IPrescriberSearchViewModel PrescriberSearchViewModel
		{
			get
			{
				if (_prescriberSearchViewModel == null)
				{
					_prescriberSearchViewModel = _lazyPrescriberSearchViewModel.Value;
					_prescriberSearchViewModel.SearchResultChosenEvent += OnHealthProfessionalSearchSelectionEvent;
					_prescriberSearchViewModel.SearchStringChangingEvent += OnHealthProfessionalSearchStringChangingEvent;
				}

				return _prescriberSearchViewModel;
			}
		}

		/// <summary>
		/// A null choice or a null chosen value leaves the current prescriber unchanged; otherwise
		/// the value is expected to be a HealthProfessionalDataContract.
		/// </summary>
		public void OnHealthProfessionalSearchSelectionEvent(object sender, SearchResultChosenEventArgs e)
		{
			if (e.Choice == null || e.Choice.Value == null)
			{
			    return;
			}
            SetCurrentPrescriber((HealthProfessionalDataContract)e.Choice.Value);
		}

		/// <summary>
		/// Any edit of the search text drops the chosen prescriber, so a typed string that no
		/// longer matches a selection cannot be saved as that prescriber.
		/// </summary>
		private void OnHealthProfessionalSearchStringChangingEvent(object sender, SearchStringChangedEventArgs e)
		{
			ClearPrescriberReadOnlyFields();
		}

		/// <summary>
		/// Clears the chosen prescriber and its display fields. Raising PropertyChanged with an
		/// empty name refreshes every binding, including IsPrescriberRequiredFieldVisible, which
		/// depends on _prescriber.
		/// </summary>
		protected void ClearPrescriberReadOnlyFields()
		{
			_prescriber = null;
			PrescriberLicence = string.Empty;
			PrescriberFullNameWithLicense = string.Empty;
			RaisePropertyChanged(string.Empty);
		}
		#endregion

		#region Health professional search string

		private string _prescriberLicence;
	    /// <summary>
	    /// Besides its own notification, the setter refreshes the save command and the
	    /// prescriber-required marker, because both are shown next to this field.
	    /// </summary>
	    public virtual string PrescriberLicence
		{
			get { return _prescriberLicence; }
			set
			{
				_prescriberLicence = value;
                RaisePropertyChanged(() => PrescriberLicence);
                SaveCommand.RaiseCanExecuteChanged();
				RaisePropertyChanged(() => IsPrescriberRequiredFieldVisible);
            }
		}

		private string _prescriberFullNameWithLicense;
	    public virtual string PrescriberFullNameWithLicense
		{
			get { return _prescriberFullNameWithLicense; }
			set
			{
				_prescriberFullNameWithLicense = value;
                RaisePropertyChanged(() => PrescriberFullNameWithLicense);
            }
		}
        #endregion

		#region HealthProfessional


        /// <summary>
        /// Resolves a prescriber id by navigating the child search view model with SetActive and a
        /// PrescriberUniqueId parameter. The result context is used only when the navigation
        /// reports success; otherwise null is passed on and no prescriber is set.
        /// </summary>
        protected void SetCurrentPrescriber(Guid healthProfessionalId)
        {
			IPrescriberSearchViewModel prescriberSearchViewModel = PrescriberSearchViewModel;
			NavigationRequestType navigationType = NavigationRequestType.SetActive;
			ViewParameterCollection parameter = new ViewParameterCollection { { "PrescriberUniqueId", healthProfessionalId } };
			NavigationResult result = RequestNavigate(prescriberSearchViewModel, navigationType, parameter);
            var professional = result.Result ? (HealthProfessionalDataContract)result.Context : null; 
            SetCurrentPrescriber(professional);
		}

        /// <summary>
        /// With null only _prescriber is cleared and the display fields keep their values;
        /// ClearFields therefore also calls ClearPrescriberReadOnlyFields. With a value, the
        /// licence, full name and search box text are filled from that prescriber.
        /// </summary>
        protected void SetCurrentPrescriber(HealthProfessionalDataContract healthProfessional)
		{
			_prescriber = healthProfessional;

			if (healthProfessional != null)
			{
				_prescriberIsUnavailable = false;
				PrescriberLicence = healthProfessional.ProfessionalLicense;
				PrescriberFullNameWithLicense = healthProfessional.FullNameWithLicense;
				PrescriberSearchViewModel.SetSearchStringValue(PrescriptionFormatter.GetStringFormattedPrescriberName(healthProfessional), false, false, healthProfessional.UniqueId);
			}
		}

		/// <summary>
		/// Resets the form for a new entry. Stoppability here depends only on the StopRx role,
		/// whereas SetPrescriptionStatusChangeData also checks for scheduled claim transactions.
		/// </summary>
		public void ClearFields()
		{
			_prescriber = null;
			SelectedReason = null;
			SetCurrentPrescriber(null);
			ClearPrescriberReadOnlyFields();
			NoteText = string.Empty;
			RxStatusDateTime = DateTime.Now;
			RxStatusReleaseDateTime = null;
			IsRxStoppable = ViewModelFactory.UserContextManager.HasCurrentUserRoleAccess(RoleAccessCyvivex.StopRx);
        }

        /// <summary>
        /// When true, ValidateRxStatusDate skips every date check, and CanSaveExecute requires a
        /// reason, a prescriber and stoppability even without a prescription id.
        /// </summary>
        public bool IsBatch { get; set; } = false;

        /// <summary>
        /// The search box shows the unavailable-information text when _prescriberIsUnavailable is
        /// set, and is emptied otherwise.
        /// </summary>
        protected void ClearCurrentPrescriber()
		{
			ClearPrescriberReadOnlyFields();
			PrescriberSearchViewModel.SetSearchStringValue(_prescriberIsUnavailable ? Global.InformationUnavailable : string.Empty, false, false);
		}
        #endregion

        #region Prescription

        protected DateTime? PrescriptionLastPickupDateTime
		{
			get { return _prescriptionLastPickupDateTime; }
        }

		protected DateTime? PrescriptionWrittenDateTime
		{
			get { return _prescriptionWrittenDateTime; }
		}
		#endregion

		#region Note

		/// <summary>
		/// Méthode qui valide si la note courante est Null ou si au moins un NoteDetail occurrence existe.
		/// </summary>
		/// <param name="createNoteDetail"></param>
		private void ValidateCurrentNote(bool createNoteDetail)
		{
			if (_currentNote == null)
			{
				_currentNote = new NoteDataContract();
			}

			// A missing or empty detail array is replaced with a single new detail; an existing
			// non-empty array is kept as it is.
			if (createNoteDetail && (_currentNote.NoteDetails == null || !_currentNote.NoteDetails.Any()))
			{
				_currentNote.NoteDetails = new NoteDetailDataContract[1] { new NoteDetailDataContract() };
			}
		}
		#endregion
		#region IsOpenedMode

		public bool IsOpenedInToolTip
		{
			get { return _isOpenedInToolTip; }

			set
			{
				_isOpenedInToolTip = value;
				RaisePropertyChanged(() => IsOpenedInToolTip);
			}
		}

		#endregion

		#region Reason

		private string ReasonAbrv
		{
			get { return _reasonAbrv; }

            set
            {
                _reasonAbrv = value;
                RaisePropertyChanged(() => ReasonAbrv);
            }
        }

		public Guid? ReasonDetail
		{
			get { return _reasonDetail; }

			set
			{
				_reasonDetail = value;
				RaisePropertyChanged(() => ReasonDetail);
			}
		}
		#endregion

		#region Dates

		/// <summary>
		/// The value is stored even when validation fails, so an invalid date stays in the field
		/// and is only flagged through StatusDateErrorMessage.
		/// </summary>
		public DateTime? RxStatusDateTime
		{
			get { return _rxStatusDateTime; }
			set
			{
				// The release date is rechecked only when the status date itself is valid, so a
				// release-date error cannot hide a status-date error.
				if(ValidateRxStatusDate(value))
				{
					ValidateRxStatusReleaseDate(RxStatusReleaseDateTime);
				}
				_rxStatusDateTime = value;
				RaisePropertyChanged(() => RxStatusDateTime);
				RaisePropertyChanged(nameof(StatusDateErrorMessageVisible));
			}
		}

        private DateTime? _rxStatusReleaseDateTime;

        public DateTime? RxStatusReleaseDateTime
		{
			get { return _rxStatusReleaseDateTime; }

            set
            {
                // Symmetric to the status-date setter: the status date is rechecked only if the
                // new release date passes.
                if (ValidateRxStatusReleaseDate(value))
                {
                    ValidateRxStatusDate(RxStatusDateTime);
                }

                _rxStatusReleaseDateTime = value; 
				RaisePropertyChanged(() => RxStatusReleaseDateTime);
				RaisePropertyChanged(nameof(StatusDateErrorMessageVisible));
			}
		}

		public bool StatusDateErrorMessageVisible
		{
			get;
			set;
		}

		public string StatusDateErrorMessage
		{
			get;
			protected set;
		}

		/// <summary>
		/// Clears the message, then assigns at most one error, checked in this order: future date
		/// (allowed only for the medical-prescription discontinuation reason), then before the last
		/// pickup date, or, when there is no pickup date, before the written date. Only calendar
		/// days are compared. For example, with a last pickup on day 10, a status date on day 9 is
		/// rejected and day 10 passes. Batch mode or a null date leaves no error. It returns true
		/// when no error remains.
		/// </summary>
		protected virtual bool ValidateRxStatusDate(DateTime? statusDate)
		{
			StatusDateErrorMessageVisible = false;
			StatusDateErrorMessage = string.Empty;

			if (!IsBatch && statusDate != null)
			{
				var helperStatusDate = statusDate.Value.Date;

                var isReasonStopPrescriptionSelected = SelectedReason != null && SelectedReason.StandardList == StandardList.DiscontinuationRxReasonMedicalPrescription;
                if (helperStatusDate > DateTime.Now.Date && !isReasonStopPrescriptionSelected)
                {
					StatusDateErrorMessage = Global.StatusDateCantBeInFuture;
				}
				else if (PrescriptionLastPickupDateTime != null)
				{
                    var lastPickupDate = PrescriptionLastPickupDateTime.Value.ToLocalTime().Date;
					if(helperStatusDate < lastPickupDate)
					{
						StatusDateErrorMessage = isReasonStopPrescriptionSelected ? Global.StatusDateEarlierThanLastPickupDateReasonSuspendPrescription : Global.StatusDateEarlierThanLastPickupDate;
					}
				}
				else if(PrescriptionWrittenDateTime != null)
				{
                    var writtenDate = PrescriptionWrittenDateTime.Value.ToLocalTime().Date;
					if(helperStatusDate < writtenDate)
					{
                        StatusDateErrorMessage = isReasonStopPrescriptionSelected ? Global.StatusDateCantBeBeforePrescriptionWrittenDateReasonSuspendPrescription : Global.StatusDateCantBeBeforePrescriptionWrittenDate;
					}
				}

				if (!string.IsNullOrEmpty(StatusDateErrorMessage))
				{
					StatusDateErrorMessageVisible = true;
				}
			}
            RaisePropertyChanged(() => StatusDateErrorMessage);
            RaisePropertyChanged(() => StatusDateErrorMessageVisible);
            return !StatusDateErrorMessageVisible;
		}

	    /// <summary>
	    /// The release date must fall on a later calendar day than the status date. A status date
	    /// on day 10 rejects a release date on day 10 and accepts day 11. A null release date or a
	    /// null status date passes. On success nothing is reset, so an earlier message from
	    /// ValidateRxStatusDate remains.
	    /// </summary>
	    protected virtual bool ValidateRxStatusReleaseDate(DateTime? statusDate)
	    {
		    if (statusDate != null)
		    {
			    var helperStatusDate = statusDate.Value.Date;
			    if (RxStatusDateTime != null)
			    {
				    var statusValueDate = RxStatusDateTime.Value.Date;
				    if (helperStatusDate <= statusValueDate)
				    {
					    StatusDateErrorMessage = Global.StatusReleaseDateEarlierThanStatusDate;
					    StatusDateErrorMessageVisible = true;
					    RaisePropertyChanged(() => StatusDateErrorMessage);
					    RaisePropertyChanged(() => StatusDateErrorMessageVisible);
					    return false;
				    }
			    }
		    }

		    return true;
	    }

		/// <summary>
		/// The release date applies only to the medical-prescription discontinuation reason; the
		/// SelectedReason setter clears the release date for any other reason.
		/// </summary>
		public virtual bool IsRxStatusReleaseVisible
		{
			get { return SelectedReason != null && SelectedReason.StandardList == StandardList.DiscontinuationRxReasonMedicalPrescription; }
		}

		#endregion

        /// <summary>
        /// Switches the heading by the EHR-only flag that ApplyParams sets. ApplyParams raises the
        /// change for this property after setting the flag.
        /// </summary>
        public string TitleText
        {
            get
            {
                return _isEHROnly ? ViewModels.Resources.PrescriptionStatusChangeViewModel.NotesCliniquesTextBlockEHR_Text : ViewModels.Resources.PrescriptionStatusChangeViewModel.NotesCliniquesTextBlock_Text;
            }
        }

		#region Note
		/// <summary>
		/// The getter never returns null: a missing note is created on first access. Setting null
		/// is allowed, and the next read creates a new note. The setter refreshes every binding,
		/// since NoteText and other bound values depend on the note.
		/// </summary>
		public NoteDataContract CurrentNote
		{
			get
			{
				ValidateCurrentNote(false);
				return _currentNote;
			}
			set
			{
				_currentNote = value;
				ValidateCurrentNote(false);
				RaisePropertyChanged(string.Empty);
			}
		}

		/// <summary>
		/// Modification d'un statut d'un RX
		/// </summary>
		private bool IsEditMode { get; set; }

		#endregion

		/// <summary>
		/// The prescriber can be edited unless the view is shown in a tooltip.
		/// </summary>
		public virtual bool IsPrescriberEnable
		{
			get { return !IsOpenedInToolTip; }
		}

		public virtual bool IsPrescriberRequiredFieldVisible
		{
			get
			{
				// With no active prescription service the marker always shows, even in tooltip
				// mode.
				if (ViewModelFactory.ApplicationContext.ActivePrescriptionService == null)
				{
					return true; // important will stop modal from opening if prescriber is not filled in
				}
				return !IsOpenedInToolTip && _prescriber == null;
			}
		}

		public bool IsReasonRequiredFieldVisible
		{
			get { return !IsOpenedInToolTip && SelectedReason == null; }
		}

		public string Reason
		{
			get { return _reason; }
			set
			{
				_reason = value;
				RaisePropertyChanged(() => Reason);
			}
		}

		/// <summary>
		/// Setting a reason copies its id, code and current text into ReasonDetail, ReasonAbrv and
		/// Reason, which GetCloseDiscontinuationArgument sends on save. Null clears all three.
		/// </summary>
		public ListItemDataContract SelectedReason
		{
			get
			{
				return _selectedReason;
			}

			set
			{
				_selectedReason = value;

				if (_selectedReason != null)
				{
					ReasonDetail = _selectedReason.UniqueId;
					ReasonAbrv = _selectedReason.Code.Current;
					Reason = _selectedReason.Text.Current;
				}
				else
				{
					ReasonDetail = null;
					ReasonAbrv = string.Empty;
					Reason = string.Empty;
				}
                //clear the dates
                if (_selectedReason != null && _selectedReason.StandardList != StandardList.DiscontinuationRxReasonMedicalPrescription)
				{
					RxStatusReleaseDateTime = null;
				}

                SaveCommand.RaiseCanExecuteChanged();
                RaisePropertyChanged(() => IsReasonRequiredFieldVisible);
                RaisePropertyChanged(() => IsRxStatusReleaseVisible);
                RaisePropertyChanged(() => SelectedReason);
				// Both dates are revalidated after the change because the allowed status dates
				// depend on the reason, for example a future date is accepted only for the
				// medical-prescription reason.
				ValidateRxStatusDate(RxStatusDateTime);
				ValidateRxStatusReleaseDate(RxStatusReleaseDateTime);
			}
		}

		/// <summary>
		/// Clearing the selection before the list is replaced means no item from the previous list
		/// stays selected. UpdateReasonList then picks the stored reason from the new list.
		/// </summary>
		public List<ListItemDataContract> ReasonList
		{
			get { return _reasonList; }
			set
			{
				SelectedReason = null;
				_reasonList = value;
                RaisePropertyChanged(() => ReasonList);
			}
		}

		public string NoteText
		{
			get
			{
				// Reads the text of the first Active detail and returns an empty string when there
				// is none, so a note without details shows as empty.
				var noteDetail = CurrentNote.NoteDetails != null && CurrentNote.NoteDetails.Any() ? CurrentNote.NoteDetails.FirstOrDefault(nd => nd.Status == TypeState.Active) : null;
				if (noteDetail == null)
				{
					return string.Empty;
				}
				return noteDetail.Text;
			}

			set
			{
				// Makes sure a note and at least one detail exist before the search, then writes
				// into the first Active detail. When no detail is Active, a new Active detail
				// holding the text is appended to the array.
				ValidateCurrentNote(true);
				var noteDetail = CurrentNote.NoteDetails != null && CurrentNote.NoteDetails.Any() ? CurrentNote.NoteDetails.FirstOrDefault(nd => nd.Status == TypeState.Active) : null;

				if (noteDetail != null)
				{
					noteDetail.Text = value;
				}
				else
				{
					if (CurrentNote.NoteDetails == null)
					{
						CurrentNote.NoteDetails = new NoteDetailDataContract[0];
					}

					CurrentNote.NoteDetails = CurrentNote.NoteDetails.Union(new[]
						{
							new NoteDetailDataContract
							{
								Text = value,
                                Status = TypeState.Active
							}
						}).ToArray();
				}
				RaisePropertyChanged(() => NoteText);
				SaveCommand.RaiseCanExecuteChanged();
			}
		}

		/// <summary>
		/// Stamps the current note as Active with a UTC creation time, the prescription module as
		/// its source type, the prescription id when known, and the RxDiscontinuation subject. It
		/// alters and returns the same CurrentNote instance rather than a copy.
		/// </summary>
		private NoteDataContract GetNote()
		{
			CurrentNote.Status = TypeState.Active;
			CurrentNote.CreationDate = DateTime.UtcNow;
			//Ajout de la source de la note
            CurrentNote.SourceType = ModuleType.Prescription;
            if (_prescriptionUniqueId != null)
			{
				CurrentNote.Source = new DataContractBase { UniqueId = _prescriptionUniqueId.Value};
			}
			CurrentNote.Subject = new SubjectDataContract { Name = "RxDiscontinuation" };

			// A missing detail array with empty text becomes an empty array, so the note carries
			// no details at all.
			if (CurrentNote.NoteDetails == null && NoteText == string.Empty)
			{
                //pour eviter un mauvais affichage de la note dans le tooltip
                CurrentNote.NoteDetails = new NoteDetailDataContract[] { };
			}

			return CurrentNote;
		}

		#region Save Command
		public DelegateCommand SaveCommand
		{
			get { return _saveCommand; }
		}

		/// <summary>
		/// In the update-prescription-service workflow no date checks run: the close event is
		/// raised right away with SaveDiscontinuationCancelled set. Otherwise the close event is
		/// raised only when the status date passes and, if the release field is visible, the
		/// release date passes too. On failure the dialog stays open and shows the error message.
		/// </summary>
		public void DoSave()
		{
			if (IsInUpdatePrescriptionServiceWorkflow())
			{
				Raise(new CloseDiscontinuationEvent(this, new CloseDiscontinuationArgument
				{
					SaveDiscontinuationCancelled = true,
                    DiscontinuationIsEditMode = IsEditMode
                }));
				return;
			}

			if (ValidateRxStatusDate(RxStatusDateTime))
			{
				if (IsRxStatusReleaseVisible && !ValidateRxStatusReleaseDate(RxStatusReleaseDateTime))
				{
					return;
				}
				IsInError = false;
				Raise(new CloseDiscontinuationEvent(this, GetCloseDiscontinuationArgument()));
			}
		}

		/// <summary>
		/// Virtual so a derived view model can change what is sent on save; the note is built
		/// through GetNote, which also stamps CurrentNote.
		/// </summary>
		protected virtual CloseDiscontinuationArgument GetCloseDiscontinuationArgument()
		{
			return new CloseDiscontinuationArgument
			{
				SaveNote = true,
                DiscontinuationIsEditMode = IsEditMode,
				Note = GetNote(),
				DiscontinuationReason = ReasonDetail,
				DiscontinuationReasonCode = ReasonAbrv,
                DiscontinuationReasonSubject = Reason,
				DiscontinuationDateTime = RxStatusDateTime,
				DiscontinuationReleaseDateTime = RxStatusReleaseDateTime,
				DiscontinuationPrescriber = _prescriber
            };
		}

		/// <summary>
		/// Without a prescription id, outside batch mode, saving is always allowed. Otherwise it
		/// needs a reason, a prescriber and IsRxStoppable. For example, a loaded prescription with
		/// a reason but no prescriber keeps save disabled until a prescriber is chosen.
		/// </summary>
		protected virtual bool CanSaveExecute()
		{
			if (!_prescriptionUniqueId.HasValue && !IsBatch)
			{
				return true;
			}

			return ReasonDetail != null && _prescriber != null && IsRxStoppable;
		}
		#endregion

		#region Cancel Command
		public ICommand CancelCommand
		{
			get { return _cancelCommand; }
		}

		/// <summary>
		/// Cast to IEventSourceIdentifier to pick that constructor overload. The event carries
		/// SaveNote false, so the receiver saves nothing, and the edit flag is passed along.
		/// </summary>
		public void DoCancel()
		{
            Raise(new CloseDiscontinuationEvent((IEventSourceIdentifier)this, new CloseDiscontinuationArgument
            {
                SaveNote = false,
                DiscontinuationIsEditMode = IsEditMode
            }));
        }
        #endregion

		#region Initializing pattern functions
		/// <summary>
		/// Order matters. The reason id and the pickup and written dates are stored first so the
		/// date setters validate against them. The note is set before NoteText so the text lands in
		/// the given note. _isEHROnly is assigned after the dates, and TitleText is refreshed once
		/// it is set.
		/// </summary>
		private void ApplyParams(StatusChangeParams statusChangeParams)
		{
			_prescriptionUniqueId = statusChangeParams.PrescriptionUniqueId;
			_discontinuationReason = statusChangeParams.DiscontinuationReason;
			_prescriptionLastPickupDateTime = statusChangeParams.PrescriptionLastPickupDate;
			_prescriptionWrittenDateTime = statusChangeParams.PrescriptionWrittenDate;

			CurrentNote = statusChangeParams.Detail;
			if (statusChangeParams.DetailNote != null)
			{
				NoteText = statusChangeParams.DetailNote;
			}
			RxStatusDateTime = statusChangeParams.DiscontinuationDate;
			RxStatusReleaseDateTime = statusChangeParams.DiscontinuationReleaseDate;
			_isEHROnly = statusChangeParams.IsEHROnly;

            RaisePropertyChanged(() => TitleText);


            // A null or empty prescriber id clears the prescriber; any other id is resolved
            // through the search view model.
            if (statusChangeParams.DiscontinuationPrescriber != null && statusChangeParams.DiscontinuationPrescriber != Guid.Empty)
			{
                SetCurrentPrescriber(statusChangeParams.DiscontinuationPrescriber.Value);
			}
			else
			{
				ClearCurrentPrescriber();
			}
		}

		/// <summary>
		/// Used as the controller callback. It replaces the list, which first clears the selection,
		/// then selects the item whose id equals the reason id stored by ApplyParams. When none
		/// matches, the selection stays null.
		/// </summary>
		protected void UpdateReasonList(IEnumerable<ListItemDataContract> reasons)
		{
			ReasonList = reasons.ToList();
			SelectedReason = ReasonList.Where(r => r.UniqueId == _discontinuationReason).FirstOrDefault();
		}

		/// <summary>
		/// Reads the reasons the display mode offers: the discontinuation reasons only when suspend is
		/// excluded, otherwise the discontinuation and change-status reasons.
		/// </summary>
		protected void UpdateReasonList(DisplayModeEnum displayMode)
		{
			var province = ViewModelFactory.ApplicationContext.ActiveProvince;
			if (displayMode == DisplayModeEnum.ExcludeSuspend)
				Controller.ReadAllDiscontinuationReason(UpdateReasonList, province);
			else
				Controller.ReadAllChangeRxStatusReason(UpdateReasonList, province);
		}

		/// <summary>
		/// Starts from a fresh StatusChangeParams object, so the form is filled only with that
		/// object's values before the reasons are loaded for the given mode.
		/// </summary>
		public void InitializePrescriptionStatusChangeData(DisplayModeEnum displayMode)
		{
			var statusChangeParams = new StatusChangeParams();
			ApplyParams(statusChangeParams);
			UpdateReasonList(displayMode);
		}

		/// <summary>
		/// Opens the view read-only in tooltip mode, which hides the required markers and disables
		/// prescriber editing. Stored dates are converted to local time before they are applied,
		/// and reasons are loaded in Normal mode.
		/// </summary>
		public void ShowReadOnlyPrescriptionStatusChange(GetPrescriptionListStopDetailsDataContract statusChangeDetail)
		{
			IsOpenedInToolTip = true;

            var parameters = new StatusChangeParams
            {
                DiscontinuationReason = statusChangeDetail.RxStatusDetail,
                DiscontinuationPrescriber = statusChangeDetail.RxStatusPrescriberUniqueId,
                DetailNote = statusChangeDetail.NoteDetail,
                DiscontinuationDate = statusChangeDetail.RxStatusDate == null ? statusChangeDetail.RxStatusDate : statusChangeDetail.RxStatusDate.Value.ToLocalTime(),
                DiscontinuationReleaseDate = statusChangeDetail.RxStatusReleaseDate == null ? statusChangeDetail.RxStatusReleaseDate : statusChangeDetail.RxStatusReleaseDate.Value.ToLocalTime(),
                IsEHROnly = false
            };
            // Applique les paramètres
            ApplyParams(parameters);
			// Mettre à jour la liste des raisons
			UpdateReasonList(DisplayModeEnum.Normal);
		}

		/// <summary>
		/// Active is false and Loading true while parameters are applied and reasons requested,
		/// then both are restored. Dirty flags are cleared first and IsEditMode is set before
		/// ApplyParams. Stoppability is computed last from the StopRx role and the absence of
		/// pending scheduled claims.
		/// </summary>
		public void SetPrescriptionStatusChangeData(DisplayModeEnum displayMode, bool isEditMode, StatusChangeParams parameters)
		{
			Active = false;
			Loading = true;

            ClearDirtyFlags();

            IsEditMode = isEditMode;
			// Applique les paramètres
			ApplyParams(parameters);
			// Mettre à jour la liste des raisons
			UpdateReasonList(displayMode);

			IsRxStoppable = ViewModelFactory.UserContextManager.HasCurrentUserRoleAccess(RoleAccessCyvivex.StopRx) && !IsRxInScheduledClaimTransactions();

			Active = true;
			Loading = false;
        }
		#endregion

		#region Variables
		private DateTime? _rxStatusDateTime;          

		private bool _isOpenedInToolTip;

		private string _reasonAbrv;

		private Guid? _reasonDetail;

		private NoteDataContract _currentNote;

		private string _reason;
		private ListItemDataContract _selectedReason;
		private List<ListItemDataContract> _reasonList;
		#endregion

		#region Contract

        protected Guid? _prescriptionUniqueId;

		private HealthProfessionalDataContract _prescriber;
		#endregion

		#region Navigation Pattern

		/// <summary>
		/// Both navigation hooks throw for any request type, so this view model cannot be
		/// configured through navigation; its public setup methods are used instead.
		/// </summary>
		protected override bool IsNavigationTarget(NavigationRequestType requestType, ViewParameterCollection parameterCollection)
		{
			throw new RequestNavigateDeprecatedException(GetType(), requestType.ToString());
		}

		protected override NavigationResult OnNavigatedTo(NavigationRequestType requestType, ViewParameterCollection parameterCollection)
		{
			throw new RequestNavigateDeprecatedException(GetType(), requestType.ToString());
		}
		#endregion

		#region IsRXStoppable

        /// <summary>
        /// Returns false when there is no active patient or prescription service, or when the
        /// configuration flag disables this check. Otherwise it reads the patient's pending claim
        /// transactions, ignoring dates, and reports whether any of them matches the active
        /// prescription identifier.
        /// </summary>
        private bool IsRxInScheduledClaimTransactions()
        {
            if (ViewModelFactory.ApplicationContext.ActivePatient == null || ViewModelFactory.ApplicationContext.ActivePrescriptionService == null)
            {
                return false;
            }

            var enableStopRxValidationForRxWithPendingTransactions = ViewModelFactory.ApplicationContext.GetConfiguration<bool>(ConfigurationProperty.EnableStopRxValidationForRxWithPendingTransactions);
            if (!enableStopRxValidationForRxWithPendingTransactions)
            {
                return false;
            }

            var activePatientUniqueId = ViewModelFactory.ApplicationContext.ActivePatient.UniqueId;
            var patientPendingTransactions = Controller.GetPatientPendingTransactions(new ScheduledTransactionSearchParamDataContract
            {
                PatientUniqueId = activePatientUniqueId,
                Category = TransactionCategory.Claim
                , IgnoreDate = true
            });

            return patientPendingTransactions != null && patientPendingTransactions.Any(sct => sct.PrescriptionIdentifier == ViewModelFactory.ApplicationContext.ActivePrescriptionService.PrescriptionSpecific.PrescriptionIdentifier);
        }

        /// <summary>
        /// Starts true, so saving is not blocked by stoppability until a role or pending-claim
        /// check sets it.
        /// </summary>
        private bool _isRxStoppable = true;

        public bool IsRxStoppable
        {
            get { return _isRxStoppable; }
            set
            {
                _isRxStoppable = value;
                RaisePropertyChanged(() => IsRxStoppable);
                SaveCommand.RaiseCanExecuteChanged();
            }
        }

        /// <summary>
        /// Chooses the permission warning when the user lacks the StopRx role; otherwise it assumes
        /// the block comes from pending scheduled claim transactions.
        /// </summary>
        public string NotStoppableWarningText
        {
            get
            {
                if (!ViewModelFactory.UserContextManager.HasCurrentUserRoleAccess(RoleAccessCyvivex.StopRx))
                {
                    return Resources.PrescriptionStatusChangeViewModel.StopRxPermissionWarning;
                }
                return Resources.PrescriptionStatusChangeViewModel.RxInScheduledClaimTransactionsAndConnotBeStopped;
            }
        }
        #endregion

        /// <summary>
        /// True only when an active workflow exists and its type is UpdatePrescriptionService;
        /// DoSave then closes the dialog without validating or saving.
        /// </summary>
        private bool IsInUpdatePrescriptionServiceWorkflow()
        {
            return
                ViewModelFactory.ApplicationContext.ActiveWorkflow != null &&
                ViewModelFactory.ApplicationContext.ActiveWorkflow.WorkflowType == Infrastructure.DataContract.Workflow.WorkflowType.UpdatePrescriptionService;
        }
    }
}
