/*
 * Drives a popup editor that records a patient's pre-authorized refill consent. The popup opens
 * when a ShowShellRibbonMenuSmartPopupEvent with Show set and this editor's popup type arrives
 * with a response callback. LoadData then fills in default dates, the responsible pharmacist's
 * health professional and the verbal method, and reads the consent form through the patient module
 * controller the first time. Each field setter refreshes SaveCommand's can-execute state, so Save
 * is enabled only when the required values are set, nothing is loading and no date warning
 * applies. Save passes a PatientConsentDataContract to the callback; Cancel, or the application
 * going inactive, passes a cancelled response. Both paths end in ClosePopup, which publishes a
 * hide event and resets the fields.
 */
namespace Pharmacy.Presentation.ViewModel
{
    using Infrastructure.Common.Helpers;
    using Infrastructure.DataContract;
    using Infrastructure.DataContract.CDM;
    using Infrastructure.DataContract.Common;
    using Infrastructure.DataContract.Enum;
    using Infrastructure.DataContract.Formatter;
    using Infrastructure.DataContract.Helper;
    using Infrastructure.DataContract.Interface;
    using Pharmacy.DataContract.Note;
    using Pharmacy.DataContract.Patient;
    using Pharmacy.DataContract.Patient.Enum;
    using Pharmacy.DataContract.Common;
    using Pharmacy.Presentation.Commands;
    using Pharmacy.Presentation.Container;
    using Pharmacy.Presentation.Controller;
    using Pharmacy.Presentation.Controller.Params;
    using Pharmacy.Presentation.Helpers;
    using Pharmacy.Presentation.Model;
    using Pharmacy.Presentation.PrismEvent;
    using Pharmacy.Presentation.ViewModel.Interface;
    using global::Microsoft.Practices.Prism.Commands;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Infrastructure.DataContract.CDM;
    using System.Linq.Expressions;
    using Pharmacy.Common.Interface;
    using ViewModelResources = Pharmacy.Presentation.ViewModel.Resources;
    using Infrastructure.DataContract.Common;
    using Pharmacy.DataContract.Patient.Enum;

    public class PreAuthorizedRefillConsentEditorViewModel : ContainerViewModel
    {
        #region Variables

        /// <summary>
        /// Callback taken from the opening event and cleared by InitializeData. Save and Cancel
        /// report a result only while it is set, so a popup opened without a callback returns
        /// nothing.
        /// </summary>
        private Action<SmartPopupResponse<PatientConsentDataContract>> _responseCallback;
        /// <summary>
        /// Consent form kept across openings of the popup; LoadData requests it only while this is
        /// still null.
        /// </summary>
        private ConsentFormDataContract _preAuthorizedRefillConsentForm;

        /// <summary>
        /// Both dependencies are created on first use through Lazy wrappers rather than in the
        /// constructor.
        /// </summary>
        private readonly Lazy<IPatientModuleController> _patientModuleControllerFactory;
        private readonly Lazy<IPrescriberSearchViewModel> _prescriberSearchViewModelFactory;
        #endregion

        #region Properties

        private IPatientModuleController PatientModuleController { get { return _patientModuleControllerFactory.Value; } }

        public IPrescriberSearchViewModel PrescriberSearchViewModel
        {
            get
            {
                // Handlers are attached only on the first read, while the Lazy value does not yet
                // exist. Reading Value here creates it, so later reads skip this block and the
                // handlers are never added twice.
                if (!_prescriberSearchViewModelFactory.IsValueCreated)
                {
                    _prescriberSearchViewModelFactory.Value.SearchResultChosenEvent += OnPrescriberSearchResultChosen;
                    _prescriberSearchViewModelFactory.Value.SearchStringChangingEvent += OnPrescriberSearchStringChanging;
                }

                return _prescriberSearchViewModelFactory.Value;
            }
        }

        #endregion

        #region Constructors

        public PreAuthorizedRefillConsentEditorViewModel(Func<IPatientModuleController> patientModuleControllerFactory)
            : base(typeof(PreAuthorizedRefillConsentEditorViewModel).Name)
        {
            _patientModuleControllerFactory = new Lazy<IPatientModuleController>(patientModuleControllerFactory);
            _prescriberSearchViewModelFactory = this.GetViewModelFactory<IPrescriberSearchViewModel>(true);

            SaveCommand = new DelegateCommand(SaveCommandExecute, SaveCommandCanExecute);
            CancelCommand = new DelegateCommand(CancelCommandExecute);

            // Resetting the fields here also sets HealthProfessional to null, and that setter
            // reads PrescriberSearchViewModel, so the search view model is created and its
            // handlers attached during construction.
            InitializeData();

            // Going inactive is handled as a cancel: a pending callback receives a cancelled
            // response and the popup is closed and reset.
            EventManager.Subscribe<ApplicationInactiveEvent>(e => CancelCommandExecute());

            EventManager.Subscribe<ShowShellRibbonMenuSmartPopupEvent>((e) =>
            {
                // Only show requests for this popup type are handled; hide events, including the
                // one ClosePopup publishes, are ignored.
                if (e.Show && e.SmartPopupType == ShellRibbonMenuSmartPopupType.PreAuthorizedRefillConsentEditor)
                {
                    // A show event that carries no response callback stores nothing and loads no
                    // data.
                    if (e is ShowShellRibbonMenuSmartPopupEventWithResponseCallback<PatientConsentDataContract> eventWithResponseCallback)
                    {
                        _responseCallback = eventWithResponseCallback.ResponseCallback;
                        // The callback is stored before LoadData so that a later Save or Cancel
                        // reports to this caller.
                        LoadData();
                    }
                }
            });
        }
        #endregion
        #region IsLoading  

        private bool _isLoading;

        public bool IsLoading
        {
            set
            {
                _isLoading = value;
                RaisePropertyChanged(() => IsLoading);
                // Save is disabled while loading, so its state is refreshed together with the
                // flag.
                SaveCommand.RaiseCanExecuteChanged();
            }
            get { return _isLoading; }
        }

        #endregion

        #region Status

        private PatientConsentStatus _status;

        public PatientConsentStatus Status
        {
            set
            {
                // IsRefused, IsActive, StartDateLabel and both warning properties are derived from
                // Status, so each is notified when Status changes.
                _status = value;
                RaisePropertyChanged(() => Status);
                RaisePropertyChanged(() => IsRefused);
                RaisePropertyChanged(() => IsActive);
                RaisePropertyChanged(() => StartDateLabel);
                RaisePropertyChanged(() => HasWarnings);
                RaisePropertyChanged(() => WarningMessages);

                SaveCommand.RaiseCanExecuteChanged();
            }
            get { return _status; }
        }

        #endregion

        #region IsRefused    
        public bool IsRefused
        {
            get { return Status == PatientConsentStatus.Refused; }
            set
            {
                // Setting false does nothing; the status changes only when the other radio button
                // is set to true.
                if (value)
                {
                    Status = PatientConsentStatus.Refused;
                }
            }
        }

        /// <summary>
        /// The other choice of the status radio buttons.
        /// </summary>
        public bool IsActive
        {
            get { return Status == PatientConsentStatus.Active; }
            set
            {
                if (value)
                {
                    Status = PatientConsentStatus.Active;
                }
            }
        }

        #endregion

        #region StartDate (Nullable)

        private DateTime? _startDate;

        public DateTime? StartDate
        {
            set
            {
                _startDate = value;
                RaisePropertyChanged(() => StartDate);
                RaisePropertyChanged(() => HasWarnings);
                RaisePropertyChanged(() => WarningMessages);

                SaveCommand.RaiseCanExecuteChanged();
            }
            get { return _startDate; }
        }

        #endregion

        #region StartDateLabel    
        public string StartDateLabel
        {
            get
            {
                // For a refused consent the single date kept is shown under the refusal-date
                // label.
                return IsRefused ? ViewModelResources.PreAuthorizedRefillConsentEditorViewModel.RefusalDate : ViewModelResources.PreAuthorizedRefillConsentEditorViewModel.StartDate;
            }
        }

        #endregion

        #region EndDate (Nullable)

        private DateTime? _endDate;

        public DateTime? EndDate
        {
            set
            {
                _endDate = value;
                RaisePropertyChanged(() => EndDate);
                RaisePropertyChanged(() => HasWarnings);
                RaisePropertyChanged(() => WarningMessages);

                SaveCommand.RaiseCanExecuteChanged();
            }
            get { return _endDate; }
        }

        #endregion

        #region ReminderDate (Nullable)
        private DateTime? _reminderDate;
        public DateTime? ReminderDate
        {
            set
            {
                _reminderDate = value;
                RaisePropertyChanged(() => ReminderDate);
                RaisePropertyChanged(() => HasWarnings);
                RaisePropertyChanged(() => WarningMessages);

                SaveCommand.RaiseCanExecuteChanged();
            }
            get { return _reminderDate; }
        }

        #endregion

        #region HealthProfessional

        private HealthProfessionalDataContract _healthProfessional;

        public HealthProfessionalDataContract HealthProfessional
        {
            set
            {
                _healthProfessional = value;
                RaisePropertyChanged(() => HealthProfessional);
                // Puts the chosen professional's name and license into the search box, together
                // with the professional's id, which is null when no professional is set.
                PrescriberSearchViewModel.SetSearchStringValue(_healthProfessional.FullNameWithLicense(), false, false, _healthProfessional?.UniqueId);

                SaveCommand.RaiseCanExecuteChanged();
            }
            get { return _healthProfessional; }
        }

        #endregion

        #region ConsentFormMethodList

        public ObservableConcurrentCollection<EnumViewModel<ConsentFormMethod>> ConsentFormMethodList
        {
            get
            {
                // A new item collection is built on each read, with no value converter.
                return EnumViewModel<ConsentFormMethod>.GetItems((System.Windows.Data.IValueConverter)null);
            }
        }
        #endregion

        #region SelectedConsentFormMethod

        private ConsentFormMethod _selectedConsentFormMethod;

        public ConsentFormMethod SelectedConsentFormMethod
        {
            set
            {
                _selectedConsentFormMethod = value;
                RaisePropertyChanged(() => SelectedConsentFormMethod);

                SaveCommand.RaiseCanExecuteChanged();
            }
            get { return _selectedConsentFormMethod; }
        }

        #endregion

        #region Note

        private string _note;

        public string Note
        {
            set
            {
                _note = value;
                RaisePropertyChanged(() => Note);
            }
            get { return _note; }
        }
        #endregion

        #region WarningMessages    
        public string WarningMessages
        {
            get
            {
                var warningsMessages = new List<string>();

                // Both date checks are skipped for refused consents, because Save does not store
                // the end date or reminder date for them. Example: a start date of today and an
                // end date of yesterday adds the end-date message.
                if (!IsRefused)
                {
                    if (StartDate != null && EndDate != null && EndDate < StartDate)
                    {
                        warningsMessages.Add(ViewModelResources.PreAuthorizedRefillConsentEditorViewModel.EndDateValidation);
                    }
                }

                if (!IsRefused)
                {
                    // The reminder must fall between the start and end dates, inclusive, and is
                    // checked only when all three dates are set. Example with the LoadData
                    // defaults: the reminder is one month before the end date and after the start
                    // date, so no message.
                    if (StartDate != null && EndDate != null && ReminderDate != null && ((ReminderDate < StartDate) || (ReminderDate > EndDate)))
                    {
                        warningsMessages.Add(ViewModelResources.PreAuthorizedRefillConsentEditorViewModel.ReminderDateValidation);
                    }
                }

                // An empty string when there are no messages, which HasWarnings treats as no
                // warning.
                return string.Join(Environment.NewLine, warningsMessages);
            }
        }

        #endregion

        #region HasWarnings    
        public bool HasWarnings
        {
            // Recomputes every message on each read; nothing is cached.
            get { return !string.IsNullOrWhiteSpace(WarningMessages); }
        }

        #endregion

        #region Commands

        #region SaveCommand

        public DelegateCommand SaveCommand { get; private set; }

        private void SaveCommandExecute()
        {
            // With no callback no contract is built, but the popup is still closed and reset.
            if (_responseCallback != null)
            {
                // StartDate is read with .Value; SaveCommandCanExecute enables Save only when
                // StartDate is set. All dates are converted to UTC before they are sent.
                PatientConsentDataContract patientConsentDataContract = new PatientConsentDataContract()
                {
                    StartDate = (DateTime)StartDate.Value.ToUniversalTime(),
                    Patient = ViewModelFactory.ApplicationContext.ActivePatient?.ToDataContractBase(),
                    Status = Status,
                    Method = SelectedConsentFormMethod,
                    Type = ConsentType.Standard,
                    ConsentFormUniqueId = ConstantUniqueIds.PreAuthorizedRefillConsentFormUniqueId,
                    Form = _preAuthorizedRefillConsentForm,
                };

                // A refused consent carries only its start date, which the form labels as the
                // refusal date.
                if (!IsRefused)
                {
                    patientConsentDataContract.EndDate = EndDate?.ToUniversalTime();
                    patientConsentDataContract.ReminderDate = ReminderDate?.ToUniversalTime();
                }

                if (HealthProfessional != null)
                {
                    patientConsentDataContract.HealthProfessionalUniqueId = HealthProfessional.UniqueId;
                    patientConsentDataContract.HealthProfessional = HealthProfessional;
                }

                // A note is created only for non-blank text. Its subject uses the consent form's
                // current name, and Save stays disabled while IsLoading, which
                // ReadConsentFormCallback clears after it stores the form.
                if (!string.IsNullOrWhiteSpace(Note))
                {
                    patientConsentDataContract.Note = new NoteDataContract()
                    {
                        CreationDate = DateTime.UtcNow,
                        Subject = new SubjectDataContract()
                        {
                            Name = _preAuthorizedRefillConsentForm.Name.Current
                        },
                        Status = TypeState.Active,
                        NoteDetails = new NoteDetailDataContract[]
                        {
                            new NoteDetailDataContract()
                            {
                                CreationDate = DateTime.UtcNow,
                                ModificationDate = DateTime.UtcNow,
                                Status = TypeState.Active,
                                Type = NoteType.Normal,
                                Text = Note,
                                CreatorUserIdentifier = new UserIdentifierDataContract()
                                {
                                    UniqueId = ViewModelFactory.ApplicationContext.ActiveUser.UserUid,
                                    UserName = ViewModelFactory.ApplicationContext.ActiveUser.FullName,
                                },
                                Importance = Importance.Normal,
                            }
                        }
                    };
                }

                _responseCallback.Invoke(patientConsentDataContract);
            }

            ClosePopup();
        }

        private bool SaveCommandCanExecute()
        {
            // The end date is required only for non-refused consents. Example: a refused consent
            // with a start date, a professional and the verbal method passes without an end date.
            var isValid = (!IsLoading &&
                            StartDate != null &&
                            (IsRefused || EndDate != null) &&
                            HealthProfessional != null &&
                            SelectedConsentFormMethod != ConsentFormMethod.Undefined);
            // Any date warning keeps Save disabled even when every required field is set.
            return isValid && !HasWarnings;
        }
        #endregion
        #region CancelCommand

        public DelegateCommand CancelCommand { get; private set; }

        private void CancelCommandExecute()
        {
            // The caller receives an explicit cancelled response instead of no response at all.
            _responseCallback?.Invoke(SmartPopupResponseExtensions.CancelledResponse<PatientConsentDataContract>());
            ClosePopup();
        }

        #endregion
        #endregion

        #region Private Methods

        private void ClosePopup()
        {
            // Stops any pending consent form read before the popup is hidden.
            PatientModuleController.CancelReadConsentForm();

            var showShellRibbonMenuSmartPopupEvent = new ShowShellRibbonMenuSmartPopupEvent()
            {
                Show = false,
                SmartPopupType = ShellRibbonMenuSmartPopupType.PreAuthorizedRefillConsentEditor
            };
            EventManager.Publish(showShellRibbonMenuSmartPopupEvent);

            // The reset runs after the hide event, so the next opening starts from defaults. It
            // also clears the callback, so a later inactive event reports nothing.
            InitializeData();
        }

        private void InitializeData()
        {
            _responseCallback = null;

            // Defaults used while the popup is closed; LoadData replaces most of them when it
            // opens.
            Status = PatientConsentStatus.Active;
            StartDate = null;
            EndDate = null;
            ReminderDate = null;
            HealthProfessional = null;
            SelectedConsentFormMethod = ConsentFormMethod.Undefined;
            Note = null;
        }

        private void LoadData()
        {
            // IsLoading is set first, which keeps Save disabled while the fields are filled and
            // the form is read.
            IsLoading = true;

            // Default period: opened on a given day, the end date is the same day next year and
            // the reminder is one month before that end date.
            StartDate = DateTime.Today;
            EndDate = DateTime.Today.AddYears(1);
            ReminderDate = DateTime.Today.AddYears(1).AddMonths(-1);

            var healthProfessionalParam = new ReadHealthProfessionalParam()
            {
                HealthProfessionalUniqueId = ViewModelFactory.ApplicationContext.PharmacystResponsible.HealthProfessional.UniqueId
            };
            // The responsible pharmacist's professional is read at once. A null result leaves
            // HealthProfessional null, which keeps Save disabled until a prescriber is chosen.
            var healthProfessional = PatientModuleController.ReadHealthProfessional(healthProfessionalParam);
            HealthProfessional = healthProfessional?.HealthProfessional;

            SelectedConsentFormMethod = ConsentFormMethod.Verbal;

            // The form is requested only on the first opening; in that case loading ends in
            // ReadConsentFormCallback, not here.
            if (_preAuthorizedRefillConsentForm == null)
            {
                PatientModuleController.ReadConsentForm(ConstantUniqueIds.PreAuthorizedRefillConsentFormUniqueId, ReadConsentFormCallback);
            }
            else
            {
                IsLoading = false;
            }
        }

        private void ReadConsentFormCallback(ConsentFormDataContract consentForm)
        {
            _preAuthorizedRefillConsentForm = consentForm;
            IsLoading = false;
        }

        private void OnPrescriberSearchResultChosen(object sender, SearchResultChosenEventArgs e)
        {
            // An empty choice keeps the current professional.
            if (e.Choice == null || e.Choice.Value == null)
            {
                return;
            }

            // Only a health professional choice is applied; any other value type is ignored.
            if (e.Choice.Value is HealthProfessionalDataContract choice)
            {
                HealthProfessional = choice;
            }
        }

        private void OnPrescriberSearchStringChanging(object sender, SearchStringChangedEventArgs e)
        {
            // Any typing in the search box clears the chosen professional, so Save stays disabled
            // until a search result is picked again.
            HealthProfessional = null;
        }

        #endregion
    }
}
