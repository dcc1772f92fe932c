/*
 * Edits one patient professional service record held in Binding, a
 * PatientProfessionalServiceDataContract. The parent view model passes the record in through
 * SetPatientDetailProfessionalsServicesEditorData. That method resets the note grid, then Load
 * recomputes the duration, resolves the requesting provider's display name (through an
 * asynchronous lookup when needed) and clears dirty flags. Consultation start, end and Duration
 * keep each other in sync through the shared _duration field. IsSaveEnabled gates the save
 * command. DoSave copies the note grid into Binding.Note and hands a ModalResult back to the
 * parent, while DoCancel tells the parent and drops Binding.
 */
using Infrastructure.DataContract.Interface;
using System;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Linq.Expressions;
using System.Windows.Input;
using Infrastructure.Common;
using Infrastructure.Common.Exception;
using Infrastructure.DataContract;
using Infrastructure.DataContract.CDM;
using Infrastructure.WPF;
using Infrastructure.WPF.TokenizedTextBox.Implementation;
using Infrastructure.WPF.ViewModelService.DirtyFlag;
using Infrastructure.WPF.ViewModelService.Event;
using Infrastructure.WPF.ViewModelService.Validation;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;
using Unity;
using Pharmacy.Presentation.Container;
using Pharmacy.Presentation.Container.Event;
using Pharmacy.Presentation.Container.Interface;
using Pharmacy.Presentation.Container.Interface.Note;
using Pharmacy.Presentation.Container.Interface.Patient;
using Pharmacy.Presentation.DataHandler;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.Module.Patient.Interface;
using Pharmacy.Presentation.Module.Patient.ViewModels.Resources;
using Pharmacy.Presentation.ViewModel;
using Pharmacy.Presentation.ViewModel.Interface;
using Pharmacy.Presentation.ViewModelService;
using Pharmacy.Presentation.ViewModelService.Converter;
using Pharmacy.Presentation.ViewModelService.Navigation;
using Pharmacy.Presentation.ViewportManager;
using Pharmacy.DataContract.Common;
using Pharmacy.DataContract.Note;
using Pharmacy.DataContract.Patient;
using System.Windows.Controls;

namespace Pharmacy.Presentation.Module.Patient.ViewModels
{
    /// <summary>
    /// The type converter maps between this concrete view model and its interface.
    /// </summary>
    [TypeConverter(typeof(ViewModelConverter<PatientDetailProfessionalsServicesEditorViewModel, IPatientDetailProfessionalsServicesEditorViewModel>))]
    public class PatientDetailProfessionalsServicesEditorViewModel : ContainerViewModel<PatientProfessionalServiceDataContract>, IPatientDetailProfessionalsServicesEditorViewModel
    {
        #region Fields

        private Helpers.ObservableConcurrentCollection<Infrastructure.DataContract.CDM.ListItemDataContract> _professionalServiceTypeList;
        private ITokenSearchProvider _searchprovider;
        /// <summary>
        /// Stays null until first read, when the getter replaces it with an empty array.
        /// </summary>
        private CalendarDateRange[] _consultationStartBlackoutDates;

        private readonly Lazy<IHealthcareProviderSearchViewModel> _healthcareSearchProvider;
        /// <summary>
        /// Id of the chosen healthcare provider. The HealthcareProviderName setter passes it to the
        /// search provider, so it must be assigned before that setter runs.
        /// </summary>
        private Guid? _healthcareProviderUniqueId;

        private readonly Lazy<INoteGridViewModel> _noteGridViewModel;
        private Boolean _isOnlyPrivateNotes;
        private String _noteDetail;
        private Boolean _hasValidationError;
        private Boolean _isNewOne;
        /// <summary>
        /// Inclusive day count of the consultation. The start and end setters write it directly, so
        /// the Duration setter's rewrite of the end date is skipped.
        /// </summary>
        private Int32 _duration;

        /// <summary>
        /// Protected so subclasses can re-evaluate save availability; every property that feeds
        /// IsSaveEnabled raises CanExecuteChanged on it.
        /// </summary>
        protected readonly DelegateCommand _saveCommand;
        private readonly DelegateCommand _cancelCommand;

        #endregion

        /// <summary>
        /// Resolved from the view model container on every access rather than cached.
        /// </summary>
        protected ICdmDataHandler CdmDataHandler
        {
            get
            {
                return this.ViewModelFactory.ViewModelContainer.Resolve<ICdmDataHandler>();
            }
        }

        #region Properties

        public Int32 SelectedTabIndex { get; set; }

        public ITokenSearchProvider SearchProvider
        {
            get
            {
                return _searchprovider;
            }
            set
            {
                _searchprovider = value;
                RaisePropertyChanged(() => SearchProvider);
            }
        }

        public IPatientDetailProfessionalsServicesViewModel ParentPatientDetailProfessionalsServicesViewModel { get; set; }

        public Helpers.ObservableConcurrentCollection<String> ServiceTypeList { get; set; }

        public String SearchType
        {
            // Stored directly on the bound record's MaskedCode.
            get { return GetValue(() => Binding.MaskedCode); }
            set 
            { 
                Binding.MaskedCode = value;
                RaisePropertyChanged(() => SearchType); 
            }
        }

        /// <summary>
        /// DateTime.MinValue in the bound record stands for "no start date". The getter maps it to
        /// null, and the setter stores MinValue when given null.
        /// </summary>
        public DateTime? ConsultationStartTime
        {
            get
            {
                if (Binding == null || Binding.ConsultationTime == DateTime.MinValue)
                {
                    return null;
                }

                return Binding.ConsultationTime;
            }
            set
            {
                Binding.ConsultationTime = value.HasValue? (DateTime) value: DateTime.MinValue;
                // An ArgumentOutOfRangeException raised while notifying is swallowed, so the
                // duration recompute and save re-evaluation below still run.
                try
                {
                    RaisePropertyChanged(() => ConsultationStartTime);
                }
                catch (ArgumentOutOfRangeException)
                {
                }
                // Writes _duration directly instead of using Duration, so the end date the user
                // chose is not overwritten.
                _duration = CalculateDurationBasedOnDays(ConsultationStartTime, ConsultationEndTime);
                RaisePropertyChanged(() => Duration);
                _saveCommand.RaiseCanExecuteChanged();
            }
        }

        public virtual CalendarDateRange[] ConsultationStartBlackoutDates
        {
            get { return _consultationStartBlackoutDates ?? (_consultationStartBlackoutDates = new CalendarDateRange[0]); }
            set
            {
                if (value != _consultationStartBlackoutDates)
                {
                    _consultationStartBlackoutDates = value;
                    RaisePropertyChanged(() => ConsultationStartBlackoutDates);
                }
            }
        }

        /// <summary>
        /// Empty hook that Load calls first; subclasses override it to fill
        /// ConsultationStartBlackoutDates.
        /// </summary>
        protected virtual void InitConsultationStartBlackoutDates()
        {
        }

        public DateTime? ConsultationEndTime
        {
            get { return GetValue(() => Binding.ConsultationTimeEnd); }
            set
            {
                // A null value leaves the stored end unchanged but still triggers notification and
                // recomputation.
                if (value != null)
                {
                    // Stores the last tick of the chosen day: any time on day D becomes D at
                    // 23:59:59.9999999, so the whole end day is covered.
                    Binding.ConsultationTimeEnd = value.Value.Date.AddDays(1.0).AddTicks(-1);
                }
                RaisePropertyChanged(() => ConsultationEndTime);

                _duration = CalculateDurationBasedOnDays(ConsultationStartTime, ConsultationEndTime);
                RaisePropertyChanged(() => Duration);
                _saveCommand.RaiseCanExecuteChanged();
            }
        }

        public Helpers.ObservableConcurrentCollection<Infrastructure.DataContract.CDM.ListItemDataContract> ProfessionalServiceTypeList
        {
            get
            {
                // Loaded once and cached. If the handler returns null, the field stays null and
                // the next read tries again.
                if (_professionalServiceTypeList == null)
                {
                    Infrastructure.DataContract.CDM.ListItemDataContract[] staticList = CdmDataHandler.ReadAllPatientProfessionalServices();
                    if (staticList != null)
                    {
                        _professionalServiceTypeList = new Helpers.ObservableConcurrentCollection<Infrastructure.DataContract.CDM.ListItemDataContract>(staticList.OrderBy(i => i.Sequence));
                        // A blank item at index 0 gives the list an empty first choice ahead of
                        // the items ordered by Sequence.
                        _professionalServiceTypeList.Insert(0, new Infrastructure.DataContract.CDM.ListItemDataContract());
                    }

                }
                return _professionalServiceTypeList;
            }
        }

        public DateTime CreationDate
        {
            get
            {
                // Falls back to the current UTC time when there is no record or its entry date is
                // MinValue, as for an unsaved record.
                return Binding != null && Binding.DataEnterDate != DateTime.MinValue ? Binding.DataEnterDate: DateTimeContext.UtcNow;
            }
        }

        public String CreationUsername
        {
            get
            {
                UserIdentifierDataContract creationUser = GetValue(() => Binding.CreationUserIdentifier);

                if (creationUser != null && !String.IsNullOrEmpty(creationUser.UserName))
                {
                    return creationUser.UserName;
                }

                // Without a stored creator name, shows the current user's full name, or null when
                // there is no current user.
                return ViewModelFactory.UserContextManager.Current != null ? ViewModelFactory.UserContextManager.Current.FullName : null;
            }
        }

        [DataContractAssociation(typeof(PatientProfessionalServiceDataContract), "DisExcluded")]
        public virtual Boolean IsDisExcluded
        {
            get { return GetValue(() => Binding.DisExcluded); }
            [NotifyWhenDirty]
            set
            {
                Binding.DisExcluded = value;
                RaisePropertyChanged(() => IsDisExcluded);
            }
        }

        public Boolean IsDisExcludable
        {
            // A record can be toggled when it is new or is already excluded.
            get { return IsNewOne || IsDisExcluded; }
        }

        public virtual Boolean IsDisExcludedVisible
        {
            get { return false; }
        }

        public virtual Boolean IsAuthorDateVisible
        {
            get { return true; }
        }

        public virtual Boolean IsLastUpdateVisible
        {
            get { return true; }
        }

        public virtual Boolean IsHealthProviderSearchVisible
        {
            get { return true; }
        }

        public IHealthcareProviderSearchViewModel HealthcareSearchProvider
        {
            get
            {
                // The first read creates the lazy value and attaches both handlers. Later reads
                // see IsValueCreated and skip this, so each handler is subscribed once.
                if (!_healthcareSearchProvider.IsValueCreated)
                {
                    _healthcareSearchProvider.Value.SearchResultChosenEvent += OnHealthcareSearchProviderSearchResultChosenEvent;
                    _healthcareSearchProvider.Value.SearchStringChangingEvent += OnHealthProfessionalSearchStringChangingEvent;
                }

                return _healthcareSearchProvider.Value;
            }
        }

        #endregion

        #region Constructors

        public PatientDetailProfessionalsServicesEditorViewModel(IAllergySearchAutoCompleteProvider searchProvider)
            : base(typeof(PatientDetailProfessionalsServicesEditorViewModel).Name)
        {
            _noteGridViewModel = GetViewModelFactory<INoteGridViewModel>(true);
            _healthcareSearchProvider = GetViewModelFactory<IHealthcareProviderSearchViewModel>(true);
            RaisePropertyChanged(() => HealthcareSearchProvider);

            SearchProvider = searchProvider;
            ServiceTypeList = new Helpers.ObservableConcurrentCollection<string>
            {
                "service1",
                "service2"
            };
            _cancelCommand = new DelegateCommand(DoCancel);
            _saveCommand = new DelegateCommand(DoSave, CanDoSave);
        }

        #endregion

        #region Event handlers

        private void OnHealthcareSearchProviderSearchResultChosenEvent(Object sender, SearchResultChosenEventArgs e)
        {
            // Ignores empty choices and choices arriving with no record loaded.
            if (e.Choice == null || e.Choice.Value == null || Binding == null) { return; }

            HealthProfessionalDataContract healthProfessional = e.Choice.Value as HealthProfessionalDataContract;

            // A chosen value that is not a HealthProfessionalDataContract clears RequestedBy, the
            // id and the displayed name.
            Binding.RequestedBy = healthProfessional;
            _healthcareProviderUniqueId = healthProfessional?.UniqueId;

            // Displays license, last name and first name. Load and SetHealthcareProviderName use
            // HealthProfessionalToString instead.
            HealthcareProviderName = healthProfessional != null ? string.Format("{0} {1} {2}", healthProfessional.ProfessionalLicense, healthProfessional.LastName, healthProfessional.FirstName) : string.Empty;
        }

        private void OnHealthProfessionalSearchStringChangingEvent(Object sender, SearchStringChangedEventArgs e)
        {
            // Typing anything other than the current name drops the selection. The change is
            // marked dirty, RequestedBy and the id are cleared and the name is emptied, so
            // IsSaveEnabled fails until a provider is chosen again.
            if (e.NewValue != HealthcareProviderName)
            {
                HandleDirtyFlag(ExtractPropertyName(() => HealthcareProviderName));

                Binding.RequestedBy = null;
                _healthcareProviderUniqueId = null;

                HealthcareProviderName = String.Empty;

                // New records never raise the dirty flag here, because CanSetDirtyFlag is false
                // while IsNewOne is true.
                e.CanSetDirtyFlag = CanSetDirtyFlag;
            }
            else
            {
                // Text equal to the current name, such as the echo of a programmatic set, is not
                // treated as an edit.
                e.CanSetDirtyFlag = false;
            }
        }

        #endregion

        #region IPatientDetailProfessionalsServicesEditorViewModel Members

        public virtual String HealthcareProviderName
        {
            // The search provider's text is the single store for the name; no separate field
            // exists.
            get { return HealthcareSearchProvider.SearchString; }
            set
            {
                HealthcareSearchProvider.SetSearchStringValue(value, false, false, _healthcareProviderUniqueId);
                RaisePropertyChanged(() => HealthcareProviderName);
                _saveCommand.RaiseCanExecuteChanged();
            }
        }

        public INoteGridViewModel NoteGridViewModel
        {
            get { return _noteGridViewModel.Value; }
        }

        public override void OnLanguageChange(CultureInfo culture)
        {
            // Only raises a change notification; the cached list object is returned again, not
            // re-read from the handler.
            RaisePropertyChanged(() => ProfessionalServiceTypeList);
        }

        public virtual void Load()
        {
            InitConsultationStartBlackoutDates();
            // Goes through the Duration setter. When the computed count differs from the previous
            // _duration, the setter rewrites the stored end to the last tick of the end day.
            Duration = CalculateDurationBasedOnDays(ConsultationStartTime, ConsultationEndTime);
            SelectedTabIndex = 0;
            RaisePropertyChanged(() => SelectedTabIndex);
            HasValidationError = false;
            NoteDetail = String.Empty;
            IsOnlyPrivateNotes = false;

            HealthProfessionalDataContract requestedBy = GetValue(() => Binding.RequestedBy);
            _healthcareProviderUniqueId = requestedBy?.UniqueId;
            HealthcareProviderName = HealthProfessionalToString(requestedBy);

            // IsNullOrWhiteSpace also catches a professional whose empty license and name still
            // format to a single space. A lookup is only requested when a non-empty id exists.
            if (String.IsNullOrWhiteSpace(HealthcareProviderName) && requestedBy != null && requestedBy.UniqueId != Guid.Empty)
            {
                // The lookup answers asynchronously and SetHealthcareProviderName fills in the
                // name later, possibly after ClearDirtyFlags below has run.
                AsyncRequestNavigate(HealthcareSearchProvider, NavigationRequestType.Closed, new ViewParameterCollection { { "HealthProfessionalUniqueId", requestedBy.UniqueId } }, SetHealthcareProviderName);
            }

            // Cleared last, so the assignments above don't count as user edits.
            ClearDirtyFlags();
        }

        private void SetHealthcareProviderName(NavigationResult navigationResult)
        {
            HealthProfessionalDataContract healthcareProvider = navigationResult.Context as HealthProfessionalDataContract;

            // A context that is not a HealthProfessionalDataContract clears the id and the name.
            _healthcareProviderUniqueId = healthcareProvider?.UniqueId;

            HealthcareProviderName = HealthProfessionalToString(healthcareProvider);
        }

        public Boolean IsEnabled
        {
            get
            {
                // Editing is allowed for new records, when no record is bound, or when the record
                // has no DisNumber yet.
                return IsNewOne || Binding == null || String.IsNullOrEmpty(Binding.DisNumber);
            }
        }

        public Boolean IsOnlyPrivateNotes
        {
            get { return _isOnlyPrivateNotes; }
            set
            {
                _isOnlyPrivateNotes = value;
                // Pushed straight to the note grid; this property raises no change notification
                // itself.
                NoteGridViewModel.IsOnlyPrivate = _isOnlyPrivateNotes;
            }
        }

        public String NoteDetail
        {
            get { return _noteDetail; }
            set
            {
                _noteDetail = value; 
                RaisePropertyChanged(() => NoteDetail);
            }
        }

        /// <summary>
        /// New records never set dirty flags from provider search edits.
        /// </summary>
        private Boolean CanSetDirtyFlag { get { return !IsNewOne; } }

        public Boolean HasValidationError
        {
            get { return _hasValidationError; }
            set
            {
                // Raises IsSaveEnabled for bindings but does not re-evaluate _saveCommand.
                _hasValidationError = value; 
                RaisePropertyChanged(() => HasValidationError); 
                RaisePropertyChanged(() => IsSaveEnabled); 
            }
        }

        public Boolean IsNewOne
        {
            get { return _isNewOne; }
            set
            {
                _isNewOne = value;
                RaisePropertyChanged(() => IsNewOne);
                RaisePropertyChanged(() => IsEnabled);
            }
        }

        public virtual Boolean IsSaveEnabled
        {
            get
            {
                // An existing record locked by a DisNumber can always be saved, and the remaining
                // checks are skipped.
                if (!IsNewOne && !IsEnabled) { return true; }
                if (Guid.Empty == Code) { return false; }
                // A provider is required only while the search is shown, so subclasses that hide
                // it can save without one.
                if (IsHealthProviderSearchVisible && Binding.RequestedBy == null) { return false; }
                if (!ConsultationStartTime.HasValue) { return false; }
                if (ConsultationEndTime.HasValue)
                {
                    // Compares calendar days only. An end on the start day passes, whatever the
                    // time of day.
                    if (ConsultationEndTime.Value.Date < ConsultationStartTime.Value.Date) { return false; }
                }
                // Duration falls below 1 when the end day is before the start day: start D and end
                // D-1 give -1 + 1 = 0.
                if (Duration < 1) { return false; }
                return true;
            }
        }

        public DateTime? DataEnterDate
        {
            // Null for an unbound record or an entry date of MinValue, unlike CreationDate, which
            // substitutes the current time.
            get { return Binding != null && Binding.DataEnterDate != DateTime.MinValue ? GetValue(() => Binding.DataEnterDate) : (DateTime?)null; }
        }

        public String AuthorName
        {
            get
            {
                String responsible = HealthProfessionalToString(GetValue(() => Binding.Responsible));
                if (!String.IsNullOrEmpty(AuthorProfessionalType))
                {
                    // The professional type, when present, goes on its own line under the name.
                    responsible += Environment.NewLine + AuthorProfessionalType;
                }

                return responsible;
            }
        }

        public Int32 Duration
        {
            get { return _duration; }
            set
            {
                // Skipping equal values avoids rewriting the end date when nothing changed.
                if (_duration == value) { return; }
                _duration = value;
                // Only a positive duration with a known start rewrites the end. Duration 3 from
                // day D sets the end to the last tick of day D+2.
                if (ConsultationStartTime.HasValue && _duration > 0)
                {
                    Binding.ConsultationTimeEnd = CalculateEndDateBasedOnDuration(ConsultationStartTime, _duration);
                }
                RaisePropertyChanged(() => Duration);
                RaisePropertyChanged(() => ConsultationEndTime);
                _saveCommand.RaiseCanExecuteChanged();
            }
        }

        public String AuthorProfessionalType
        {
            get { return HealtProfessionalTypeToString(GetValue(() => Binding.Responsible)); }
        }

        public String ServiceLocationAddress
        {
            get { return GetValue(() => Binding.ServiceLocationAddress); }
        }

        public Guid Code
        {
            get
            {
                return GetValue(() => Binding.TypeUniqueId);
            }
            set
            {
                // Guid.Empty here means no service type is chosen, and IsSaveEnabled then returns
                // false.
                Binding.TypeUniqueId = value;
                RaisePropertyChanged(() => Code);
                _saveCommand.RaiseCanExecuteChanged();
            }
        }

        public String EditorTitle
        {
            get { return PatientClinicalInformationItemEditorViewModel.AllergiesIntolerances; }
        }

        #endregion

        #region Commands

        public ICommand SaveCommand
        {
            get
            {
                return _saveCommand;
            }
        }

        public ICommand CancelCommand
        {
            get { return _cancelCommand; }
        }

        private bool CanDoSave()
        {
            return IsSaveEnabled;
        }

        [ValidationErrorHandling]
        public virtual void DoSave()
        {
            // Pending note edits are committed and any new note added before the grid's note
            // details are copied out.
            IsInError = false;
            NoteGridViewModel.SaveModifiedNote();

            NoteGridViewModel.DoAddNote();
            
            if (IsNewOne)
            {
                // AssignDataContext fills this array from the grid through the ref parameter.
                NoteDetailDataContract[] noteDetailDataContracts = {};
                AssignDataContext(NoteGridViewModel, ref noteDetailDataContracts);

                // A new record always gets a fresh note whose subject is the displayed provider
                // name.
                Binding.Note = new NoteDataContract
                {
                    Subject = new SubjectDataContract
                    {
                        Name = HealthcareProviderName
                    },
                    NoteDetails = noteDetailDataContracts
                };
            }
            else
            {
                NoteDataContract noteDataContract = Binding.Note;

                // An existing record without a note gets none here; only an existing note's
                // details are replaced.
                if (noteDataContract != null)
                {
                    NoteDetailDataContract[] noteDetailDataContract = { };
                    AssignDataContext(NoteGridViewModel, ref noteDetailDataContract);
                    noteDataContract.NoteDetails = noteDetailDataContract;
                }
            }

            ModalResult<PatientProfessionalServiceDataContract>
                            modalResult = new ModalResult<PatientProfessionalServiceDataContract>(ModalResult<PatientProfessionalServiceDataContract>.Button.Save,
                                                                                                   IsNewOne,
                                                                                                   Binding);
            // The parent receives the Save button, the new or existing flag and the edited record
            // itself.
            ParentPatientDetailProfessionalsServicesViewModel.DoSave(modalResult);
        }

        public void DoCancel()
        {
            // Flags are cleared before the parent is told, and Binding is dropped only after the
            // parent has handled the cancel.
            ClearDirtyFlags();
            ParentPatientDetailProfessionalsServicesViewModel.DoCancel(null);
            Binding = null;
        }

        protected DateTime? CalculateEndDateBasedOnDuration(DateTime? durationStart, int duration)
        {
            DateTime? durationEnd = durationStart;

            // A zero duration or no start returns the start unchanged. Otherwise the end is the
            // last tick of day start + duration - 1.
            if (duration != 0 && durationStart != null)
            {
                durationEnd = durationStart.Value.Date.AddDays(duration).AddTicks(-1);
            }

            return durationEnd;
        }

        protected Int32 CalculateDurationBasedOnDays(DateTime? durationStart, DateTime? durationEnd)
        {
            // Same-day ranges and ranges with either bound missing count as one day.
            Int32 duration = 1;

            if (durationEnd.HasValue && durationStart.HasValue && durationStart.Value.Date != durationEnd.Value.Date)
            {
                // Inclusive count of calendar days: start D and end D+2 give 2 + 1 = 3. Times of
                // day are ignored.
                duration = durationEnd.Value.Date.Subtract(durationStart.Value.Date).Days + 1;
            }

            return duration;
        }

        protected virtual String HealthProfessionalToString(HealthProfessionalDataContract professional)
        {
            // Formats the license followed by the full name, and returns an empty string for null.
            return professional != null ? string.Format("{0} {1}", professional.ProfessionalLicense, professional.FullName()) : string.Empty;
        }

        private static String HealtProfessionalTypeToString(HealthProfessionalDataContract professional)
        {
            // Empty unless the professional, its type and the type description are all present.
            return professional != null && professional.ProfessionalType != null && professional.ProfessionalType.Description != null
                ? professional.ProfessionalType.Description.Current
                : string.Empty;
        }

        #endregion
        #region IViewModel methods

        public override void HandleDirtyFlag(string propertyName)
        {
            base.HandleDirtyFlag(propertyName);
            // Any dirty change re-evaluates whether saving is allowed.
            _saveCommand.RaiseCanExecuteChanged();
        }

        public void SetPatientDetailProfessionalsServicesEditorData(Boolean? parameterIsNewOne, PatientProfessionalServiceDataContract professionalServices)
        {
            // Active and Loading bracket the reset, so changes made while the record is swapped in
            // can be told apart from user edits.
            Active = false;
            Loading = true;
            ClearDirtyFlags();

            // The flag must be non-null; Nullable.Value throws InvalidOperationException
            // otherwise.
            IsNewOne = parameterIsNewOne.Value;
            Binding = professionalServices;
            // The note grid is pointed at the record's note before Load runs, and is cleared
            // outright when no record is given.
            NoteGridViewModel.SetCurrentNote(Binding != null ? Binding.Note : null );
            NoteGridViewModel.IsNewOne = IsNewOne;
            NoteGridViewModel.IsBtnNoteVisible = true;

            if (Binding == null)
            {
                NoteGridViewModel.ClearDataModel();
            }

            Load();

            // An empty property name tells bindings that every property has changed.
            RaisePropertyChanged(String.Empty);

            Active = true;
            Loading = false;
        }

        #endregion

        #region INavigationService Members

        protected override Boolean IsNavigationTarget(NavigationRequestType requestType, ViewParameterCollection parameterCollection)
        {
            // Navigation requests are not supported. The view model is filled only through
            // SetPatientDetailProfessionalsServicesEditorData, and both navigation overrides
            // throw.
            throw new RequestNavigateDeprecatedException(GetType(), requestType.ToString());
        }

        protected override NavigationResult OnNavigatedTo(NavigationRequestType requestType, ViewParameterCollection parameterCollection)
        {
            throw new RequestNavigateDeprecatedException(GetType(), requestType.ToString());
        }

        #endregion
    }
}
