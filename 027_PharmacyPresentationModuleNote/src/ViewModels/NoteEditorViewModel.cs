/*
 * Holds the editing state for one note, or for a batch of notes, attached to a prescription,
 * professional service, patient or other module source. Navigation parameters reach OnNavigatedTo,
 * which records the active prescription and professional service and then calls DoCancel,
 * EditNewNote, EditBatchNote or EditExistingNote. Each Edit method resets the shared fields
 * (source id, DIS numbers, batch data, Module) and rebuilds CurrentNote before setting Type,
 * Warning, IsPrivate and IsEhr. The setters of those flags cascade through WarningEnabled,
 * PrivateEnabled and IsEhrEnabled so that a warning or private note cannot also be EHR, while
 * SaveIsEnable compares the edited values with CurrentNote and the subject search. On save,
 * AssignDataContext copies text, type and the computed Importance into CurrentNote.Detail and
 * fills either one AddNoteDataContract or a batch list; GetNoteDraft builds a contract from a
 * Clone of the detail instead.
 */
namespace Pharmacy.Presentation.Module.Note.ViewModels
{
    using Infrastructure.Common;
    using Infrastructure.DataContract.Enum;
    using Infrastructure.WPF.ViewModelService.DirtyFlag;
    using Infrastructure.WPF.ViewModelService.Validation;
    using Microsoft.Practices.Prism.Regions;
    using Pharmacy.DataContract;
    using Pharmacy.DataContract.Common;
    using Pharmacy.DataContract.Note;
    using Pharmacy.DataContract.Prescription;
    using Pharmacy.DataContract.ProfessionalService;
    using Pharmacy.Presentation.Common;
    using Pharmacy.Presentation.Container;
    using Pharmacy.Presentation.Container.Interface;
    using Pharmacy.Presentation.Context;
    using Pharmacy.Presentation.Converter;
    using Pharmacy.Presentation.Helpers;
    using Pharmacy.Presentation.Module.Note.ContainerViewModels;
    using Pharmacy.Presentation.Module.Note.Interface;
    using Pharmacy.Presentation.ViewModel;
    using Pharmacy.Presentation.ViewModelService.Converter;
    using Pharmacy.Presentation.ViewModelService.Navigation;
    using NavigationResult = Pharmacy.Presentation.ViewModelService.Navigation.NavigationResult;
    using Pharmacy.Presentation.ViewportManager;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Globalization;
    using System.Linq;
    using System.Windows;

    [TypeConverter(typeof(ViewModelConverter<NoteEditorViewModel, INoteEditorViewModel>))]
    public class NoteEditorViewModel : ContainerViewModel, INoteEditorViewModel
    {
        /// <summary>
        /// Length limit exposed as MaxLenghtNote. CheckMaxLenght compares the raw NoteText length
        /// with it, not the plain text that SaveIsEnable uses, and only for EHR notes: with IsEhr
        /// set, 1999 characters pass and 2000 set MaxLengthExceeded.
        /// </summary>
        private const int MaxlengtForDISNote = 1999;

        /// <summary>
        /// Each Edit method replaces this object. Its Detail receives the edited text, type and
        /// importance only in DoChangeBeforeAssign, so until then it still holds the loaded values
        /// that SaveIsEnable compares against.
        /// </summary>
        private NoteDataModel _currentNote;

        private bool _newNote;
        private bool _isPrescriptionTypeSelected;
        /// <summary>
        /// String form of IsNewNote, written with the invariant culture, so it is always "True" or
        /// "False".
        /// </summary>
        private string _isEdited;
        private string _noteText;
        private string _subject;
        /// <summary>
        /// Subject name when editing started, or null for new and batch notes. SaveIsEnable treats
        /// any difference from SubjectText as a change.
        /// </summary>
        private string _originalSubject;
        private NoteType _noteType;
        private bool _warning;
        private bool _isprivate;
        private bool _isehr;
        private bool _maxLengthExceeded;
        /// <summary>
        /// Set only from the "EhrAlreadyExistInContext" navigation parameter. While it is true,
        /// SaveIsEnable refuses to save a note with IsEhr set.
        /// </summary>
        private bool _ehrAlreadyExistInContext;
        /// <summary>
        /// Id of the item the note belongs to. AssignDataContext uses it as the source for every
        /// type except Service, and GetNoteDraft always uses it. Batch mode sets it to Guid.Empty.
        /// </summary>
        private Guid? _sourceId;
        private bool _isEhrPrescription;
        /// <summary>
        /// Non-null only in batch mode, as reported by IsBatchAdd. The list overload of
        /// AssignDataContext builds its notes from it. DoCancel and the single-note Edit methods
        /// set it back to null.
        /// </summary>
        private AttachNotesData _attachNotesData;
        private SubjectSearchAutoCompleteBoxViewModel _searchViewModel;

        /// <summary>
        /// Set at the start of every Edit method. Type, TypeSectionEnabled, WarningSectionEnabled
        /// and AssignDataContext read it, so it has to be assigned before Type.
        /// </summary>
        private ModuleType Module { get; set; }

        #region Navigation Engine

        /// <summary>
        /// Claims only ViewActivated requests whose parameters contain one of the four listed keys.
        /// Every other request type, and an activation without those keys, returns false.
        /// </summary>
        protected override bool IsNavigationTarget(NavigationRequestType requestType, ViewParameterCollection parameterCollection)
        {
            switch (requestType)
            {
                case NavigationRequestType.ViewActivated:
                    if (parameterCollection.Any() && (parameterCollection.ContainsKey("DoCancel") || parameterCollection.ContainsKey("EhrAlreadyExistInContext") || parameterCollection.ContainsKey("EditNewNote") || parameterCollection.ContainsKey("EditExistingNote")))
                    {
                        return true;
                    }
                    break;
                case NavigationRequestType.NewSearch:
                    break;
                case NavigationRequestType.NewExplicitState:
                    break;
            }

            return false;
        }

        private PrescriptionServiceDataContract ActivePrescriptionService { get; set; }

        private ProfessionalServiceDataContract ActiveProfessionalService { get; set; }

        /// <summary>
        /// Handles one activation in a fixed order. First it records the services, so that
        /// SearchViewModel has them before any Edit call. Then it processes DoCancel,
        /// EhrAlreadyExistInContext, EditNewNote, EditBatchNote and EditExistingNote, each one if
        /// its key is present. Several keys can be handled in one request, and the result reports
        /// true if any of them was.
        /// </summary>
        protected override NavigationResult OnNavigatedTo(NavigationRequestType requestType, ViewParameterCollection parameterCollection)
        {
            var requestToProcess = false;
            switch (requestType)
            {
                case NavigationRequestType.ViewActivated:
                    // When the active province reports IsQuebec, both DIS numbers are passed on as
                    // empty strings. The Prescription branches that test string.IsNullOrEmpty then
                    // treat the note as having no DIS number.
                    var isDisActivated = this.ViewModelFactory.ApplicationContext.ActiveProvince.IsQuebec();

                    // A service found under its type name is cast with "as", so a value of another
                    // type becomes null. When the key is absent, both the view model and the
                    // search box are cleared, so a service from an earlier activation is not
                    // reused.
                    if (parameterCollection.ContainsKey(typeof(PrescriptionServiceDataContract).Name))
                    {
                        ActivePrescriptionService = parameterCollection[typeof(PrescriptionServiceDataContract).Name] as PrescriptionServiceDataContract;
                        SearchViewModel.ActivePrescriptionService = ActivePrescriptionService;
                    }
                    else
                    {
                        ActivePrescriptionService = null;
                        SearchViewModel.ActivePrescriptionService = null;
                    }

                    if (parameterCollection.ContainsKey(typeof(ProfessionalServiceDataContract).Name))
                    {
                        ActiveProfessionalService = parameterCollection[typeof(ProfessionalServiceDataContract).Name] as ProfessionalServiceDataContract;
                        SearchViewModel.ActiveProfessionalService = ActiveProfessionalService;
                    }
                    else
                    {
                        ActiveProfessionalService = null;
                        SearchViewModel.ActiveProfessionalService = null;
                    }
                    // Cancel runs before the edit keys, so a request that both cancels and opens a
                    // note starts from cleared flags.
                    if (parameterCollection.ContainsKey("DoCancel"))
                    {
                        this.DoCancel();
                        requestToProcess = true;
                    }
                    if (parameterCollection.ContainsKey("EhrAlreadyExistInContext"))
                    {
                        // Unboxing cast: a null or non-bool value here throws instead of being
                        // ignored.
                        EhrAlreadyExistInContext = (bool)parameterCollection["EhrAlreadyExistInContext"];
                        requestToProcess = true;
                    }

                    if (parameterCollection.ContainsKey("EditNewNote"))
                    {
                        // The nested collection has to carry every key read below, with values of
                        // the cast types. Module, IsEhrPrescription and ModuleSpecificType are
                        // unboxed, so a value of another type throws.
                        var values = (ViewParameterCollection)parameterCollection["EditNewNote"];
                        this.EditNewNote(
                            (ModuleType)values["Module"],
                            (Guid?)values["SourceId"],
                            (bool)values["IsEhrPrescription"],
                            (ModuleSpecificType)values["ModuleSpecificType"],
                            isDisActivated ? string.Empty : (string)values["DisNumber"],
                            isDisActivated ? string.Empty : (string)values["TxDisNumber"]);
                        requestToProcess = true;
                    }

                    if (parameterCollection.ContainsKey("EditBatchNote"))
                    {
                        // The batch payload is passed straight through. EditBatchNote may return
                        // early after only storing it.
                        this.EditBatchNote((AttachNotesData)parameterCollection["EditBatchNote"]);
                        requestToProcess = true;
                    }

                    if (parameterCollection.ContainsKey("EditExistingNote"))
                    {
                        var values = (ViewParameterCollection)parameterCollection["EditExistingNote"];
                        this.EditExistingNote(
                            (ModuleType)values["Module"],
                            (Guid?)values["SourceId"],
                            (bool)values["IsEhrPrescription"],
                            (SubjectDataContract)values["Subject"],
                            (NoteDetailDataContract)values["NoteDetail"],
                            (ModuleSpecificType)values["ModuleSpecificType"],
                            isDisActivated ? string.Empty : (string)values["DisNumber"],
                            isDisActivated ? string.Empty : (string)values["TxDisNumber"],
                            (bool)values["IsNoteDraft"]);
                        requestToProcess = true;
                    }
                    break;
                case NavigationRequestType.NewSearch:
                    break;
                case NavigationRequestType.NewExplicitState:
                    break;
            }

            return new NavigationResult(requestToProcess);
        }
        #endregion

        private bool _warningEnabled = true;
        private bool _isprivateEnabled = true;
        private bool _isehrEnabled = true;
        private string _disNumber = string.Empty;
        private string _txDisNumber = string.Empty;

        private bool _isNoteDraft;
        private ModuleSpecificType _moduleSpecificSourceType;

        /// <summary>
        /// Subscribes to the search box's typing and selection events and gives it
        /// RaiseSaveIsEnable, so the search side can refresh the Save state. The placeholder
        /// CurrentNote with an empty subject and detail lets getters that dereference CurrentNote,
        /// such as Subject and UserName, work before the first Edit call.
        /// </summary>
        public NoteEditorViewModel(SubjectSearchAutoCompleteBoxViewModel searchViewModel)
            : base(typeof(NoteEditorViewModel).Name)
        {
            IsNewNote = false;
            _isNoteDraft = false;
            SearchViewModel = searchViewModel;
            SearchViewModel.SearchStringChangingEvent += OnSearchStringChangingEvent;
            SearchViewModel.SearchResultChosenEvent += OnSearchSelectionEvent;
            SearchViewModel.RaiseSaveIsEnable = RaiseSaveIsEnable;
            this.ModuleSpecificSourceType = ModuleSpecificType.None;
            this.CurrentNote = new NoteDataModel(new SubjectDataContract(), new NoteDetailDataContract(), null, false);
        }

        /// <summary>
        /// Prepares a blank note. Module, ModuleSpecificSourceType and the DIS numbers are set
        /// before Type, because the Type setter and the IsPrivate rule below read them.
        /// </summary>
        public void EditNewNote(ModuleType module, Guid? sourceId, bool isEhrPrescription, ModuleSpecificType moduleSpecificType, string disNumber, string txDisNumber)
        {
            _sourceId = sourceId;
            _isEhrPrescription = isEhrPrescription;
            _disNumber = disNumber;
            _txDisNumber = txDisNumber;
            _attachNotesData = null;
            PrivateEnabled = true;
            IsInError = false;
            MaxLengthExceeded = false;
            this.Module = module;
            // Cleared before CurrentNote is replaced. The SubjectText setter also pushes the value
            // into the search box, so the previous subject text disappears from it.
            SubjectText = null;
            _originalSubject = null;
             // The new detail carries no subject, the DIS number given as argument, the current
             // time for both dates and the current user as creator.
             this.CurrentNote = new NoteDataModel(
                null,
                new NoteDetailDataContract
                {
                    CreationDate = DateTimeContext.UtcNow,
                    ModificationDate = DateTimeContext.UtcNow,
                    DisNumber = disNumber,
                    Status = TypeState.Active,
                    CreatorUserIdentifier = new UserIdentifierDataContract
                    {
                        UserName = this.ViewModelFactory.UserContextManager.Current.FullName,
                        UniqueId = this.ViewModelFactory.UserContextManager.Current.UserUid
                    },
                    Type = this.Module == ModuleType.Prescription ? NoteType.Prescription : NoteType.Undefined,
                }, null, false);
            CurrentNote.SourceId = sourceId;
            CurrentNote.NoteDraft = null;

            this.NoteText = string.Empty;
            this.ModuleSpecificSourceType = moduleSpecificType;
            // Example: Prescription module with PrescriptionNote and no EHR prescription gives
            // Service. The same case with an EHR prescription gives Prescription. DIS_EServices
            // gives DiagnosticImagingService, and any other module gives Undefined.
            this.Type = this.Module == ModuleType.Prescription
                ? this.ModuleSpecificSourceType == ModuleSpecificType.PrescriptionNote && !_isEhrPrescription
                    ? NoteType.Service
                    : NoteType.Prescription
                : this.Module == ModuleType.DIS_EServices
                    ? NoteType.DiagnosticImagingService
                    : NoteType.Undefined;
            // In the Prescription module this setter assigns Type again from the flag, which gives
            // the same value and reruns its cascade. In other modules it does nothing.
            this.IsPrescriptionTypeSelected = (this.Type == NoteType.Prescription);
            this.Warning = false;
            IsNewNote = true;
            _isNoteDraft = false;
            this.IsEhr = false;
            if (Module == ModuleType.Prescription)
            {
                // Service notes use the transaction DIS number and all other types use the plain
                // one. When the chosen number is empty, the private checkbox is disabled, and its
                // setter clears IsPrivate.
                var noteType = Type == NoteType.Service ? _txDisNumber : _disNumber;
                if (string.IsNullOrEmpty(noteType))
                {
                    PrivateEnabled = false;
                }
            }
            // && binds tighter than ||. The note starts private either for a Patient note when the
            // Newfoundland and Labrador DIS is active, or for a Prescription-module note with no
            // matching DIS number while the application DIS is active. This assignment does not
            // check PrivateEnabled, so a disabled checkbox can still end up checked.
            IsPrivate = IsNewfoundlandAndLabradorDisActivated && Module == ModuleType.Patient || this.ViewModelFactory.ApplicationContext.IsDisActivated() && Module == ModuleType.Prescription && string.IsNullOrEmpty(Type == NoteType.Service ? _txDisNumber : _disNumber); 
            Warning = false;
            // An empty property name is the WPF convention for "every property changed". It
            // refreshes getters such as TypeSectionEnabled and IsBatchAdd that are not raised when
            // Module or _attachNotesData change.
            this.RaisePropertyChanged(string.Empty);
        }

        public bool IsPrivateVisible
        {
            get
            {
                return IsNewfoundlandAndLabradorDisActivated;
            }
        }

        public bool IsBatchAdd
        {
            get { return _attachNotesData != null; }
        }

        /// <summary>
        /// Returns 0 outside batch mode. Otherwise the batch data reports how many notes of the
        /// given type it holds.
        /// </summary>
        public int BatchNotesCount(NoteType type)
        {
            return _attachNotesData == null ? 0 : _attachNotesData.NotesCount(type);
        }

        public bool MaxLengthExceeded
        {
            get
            {
                return _maxLengthExceeded;
            }

            set
            {
                _maxLengthExceeded = value;
                RaisePropertyChanged(() => this.MaxLengthExceeded);
            }
        }

        /// <summary>
        /// Loads a stored note. detail must not be null because its Text and Importance are read,
        /// while subjet may be null and then leaves both subject strings null. The subject becomes
        /// _originalSubject, which is the baseline for SaveIsEnable's subject change test.
        /// </summary>
        public void EditExistingNote(ModuleType module, Guid? sourceId, bool isEhrPrescription, SubjectDataContract subjet, NoteDetailDataContract detail, ModuleSpecificType moduleSpecificType, string disNumber, string txDisNumber, bool isNoteDraft)
        {
           _sourceId = sourceId;
           _isEhrPrescription = isEhrPrescription;
           _disNumber = disNumber;
           _txDisNumber = txDisNumber;
           _attachNotesData = null;
            PrivateEnabled = true;
            SubjectText = null;
            IsInError = false;
           MaxLengthExceeded = false;
           this.Module = module;
           
            CurrentNote = new NoteDataModel(subjet, detail, null, false);
            SubjectText = subjet == null ? null : subjet.Name;
            _originalSubject = subjet == null ? null : subjet.Name;

            // The length check in the NoteText setter uses the previous _isehr at this point. If
            // IsEhr changes further down, its setter runs the check again.
            this.NoteText = FileDataConverter.ToHtml(detail.Text);
            // A note on an EHR prescription is always edited as a Prescription note, whatever type
            // is stored.
            this.Type = isEhrPrescription ? NoteType.Prescription : detail.Type;
            this.IsPrescriptionTypeSelected = (this.Type == NoteType.Prescription);
            // Both AlerteAndPrivate and Alerte mean a warning. Warning is set before IsPrivate and
            // IsEhr, and its setter recomputes IsEhrEnabled, which clears IsEhr when a warning is
            // on.
            Warning = detail.Importance == Importance.AlerteAndPrivate || detail.Importance == Importance.Alerte;
            if (Module == ModuleType.Prescription)
            {
                var noteType = Type == NoteType.Service ? _txDisNumber : _disNumber;
                if (string.IsNullOrEmpty(noteType))
                {
                    PrivateEnabled = false;
                }
            }
            // Example: a stored Private note gives IsPrivate true. A stored Normal
            // Prescription-module note also gives true when the application DIS is active and the
            // matching DIS number is empty.
            IsPrivate = detail.Importance == Importance.AlerteAndPrivate || detail.Importance == Importance.Private || this.ViewModelFactory.ApplicationContext.IsDisActivated() && Module == ModuleType.Prescription && string.IsNullOrEmpty(Type == NoteType.Service ? _txDisNumber : _disNumber);
            // Only importance Ehr turns EHR on. It takes effect only when neither Warning nor
            // IsPrivate was set above, since either one disables and clears it.
            IsEhr = detail.Importance == Importance.Ehr;
            IsNewNote = false;
            // A draft lets SaveIsEnable allow saving even when nothing differs from the loaded
            // values.
            _isNoteDraft = isNoteDraft;
            this.ModuleSpecificSourceType = moduleSpecificType;
            this.RaisePropertyChanged(string.Empty);
        }

        /// <summary>
        /// Prepares one blank note that will be copied to many sources.
        /// </summary>
        public void EditBatchNote(AttachNotesData attachData)
        {
            _attachNotesData = attachData;
            // A DIS_EServices batch with fewer than two DiagnosticImagingService notes keeps the
            // stored batch data and returns without resetting anything else. Example: a count of 1
            // returns here, and a count of 2 continues.
            if (_attachNotesData != null && _attachNotesData.Module == ModuleType.DIS_EServices && _attachNotesData.NotesCount(NoteType.DiagnosticImagingService) < 2)
            {
                return;
            }

            // A batch has no single source item, so the source id is Guid.Empty and the detail
            // below carries no DIS number.
            _sourceId = Guid.Empty;
            _isEhrPrescription = false;
            _disNumber = attachData.DisNumber;
            _txDisNumber = attachData.TxDisNumber;
            PrivateEnabled = true;
            IsInError = false;
            MaxLengthExceeded = false;
            this.Module = attachData.Module;
            SubjectText = null;
            _originalSubject = null;
            CurrentNote = new NoteDataModel(
                null,
                new NoteDetailDataContract
                {
                    CreationDate = DateTimeContext.UtcNow,
                    ModificationDate = DateTimeContext.UtcNow,
                    DisNumber = null,
                    Status = TypeState.Active,
                    CreatorUserIdentifier = new UserIdentifierDataContract
                    {
                        UserName = this.ViewModelFactory.UserContextManager.Current.FullName,
                        UniqueId = this.ViewModelFactory.UserContextManager.Current.UserUid
                    },
                    Type = this.Module == ModuleType.Prescription ? NoteType.Prescription : NoteType.Undefined,
                }, null, false);

            this.NoteText = string.Empty;
            // Unlike EditNewNote, a Prescription-module batch always starts as a Prescription
            // note, with no Service branch.
            this.Type = this.Module == ModuleType.Prescription ? NoteType.Prescription : this.Module == ModuleType.DIS_EServices ? NoteType.DiagnosticImagingService : NoteType.Undefined;
            this.IsPrescriptionTypeSelected = (this.Type == NoteType.Prescription);
            // A batch with no valid prescriptions becomes PrescriptionNote, whose TypeList offers
            // only Service. A batch with no valid services becomes ProfessionalServiceNote, which
            // offers only Prescription. When both are valid, the value is not assigned here.
            if (this.Module == ModuleType.Prescription)
            {
                if (!attachData.AnyValidPrescriptions)
                {
                    ModuleSpecificSourceType = ModuleSpecificType.PrescriptionNote;
                }
                else if (!attachData.AnyValidServices)
                {
                    ModuleSpecificSourceType = ModuleSpecificType.ProfessionalServiceNote;
                }
            }
            Warning = false;
            // Turning WarningEnabled off for PrescriptionNote also clears Warning through its
            // setter.
            WarningEnabled = ModuleSpecificSourceType != ModuleSpecificType.PrescriptionNote;
            IsNewNote = true;
            _isNoteDraft = false;
            this.IsEhr = false;
            IsPrivate = IsNewfoundlandAndLabradorDisActivated && Module == ModuleType.Patient || this.ViewModelFactory.ApplicationContext.IsDisActivated() && Module == ModuleType.Prescription && string.IsNullOrEmpty(Type == NoteType.Service ? _txDisNumber : _disNumber);
            this.RaisePropertyChanged(string.Empty);
        }

        /// <summary>
        /// After the base class changes culture, the display names of the NoteType items are
        /// refreshed with NoteTypeConverter.
        /// </summary>
        public override void OnLanguageChange(CultureInfo culture)
        {
            base.OnLanguageChange(culture);
            EnumViewModel<NoteType>.RefreshLocalization(TypeList, new NoteTypeConverter());
        }

        /// <summary>
        /// Typed text replaces the subject with a new contract that carries only the name, or with
        /// null when the text is empty. When the name already matches, the current Subject is kept,
        /// so a subject picked from the results is not replaced by a name-only copy.
        /// </summary>
        private void OnSearchStringChangingEvent(object sender, SearchStringChangedEventArgs e)
        {
            if (Subject == null || Subject.Name != e.NewValue)
            {
                Subject = string.IsNullOrEmpty(e.NewValue)
                  ? null
                  : new SubjectDataContract { Name = e.NewValue };

                SubjectText = Subject == null ? null : Subject.Name;
            }
        }

        public SubjectSearchAutoCompleteBoxViewModel SearchViewModel
        {
            get
            {
                return _searchViewModel;
            }

            set
            {
                _searchViewModel = value;
                RaisePropertyChanged(() => this.SearchViewModel);
            }
        }

        /// <summary>
        /// An empty choice is ignored. Otherwise the chosen value is cast to SubjectDataContract,
        /// which throws for any other type, and becomes both Subject and SubjectText.
        /// </summary>
        private void OnSearchSelectionEvent(object sender, SearchResultChosenEventArgs e)
        {
            if (e.Choice == null || e.Choice.Value == null)
            {
                return;
            }
            Subject = (SubjectDataContract)e.Choice.Value;
            SubjectText = Subject.Name;
        }

        public int MaxLenghtNote
        {
            get { return MaxlengtForDISNote; }
        }

        public NoteDataModel CurrentNote
        { 
            get
            {
                return _currentNote;
            }
            
            set
            {
                _currentNote = value;                
                RaisePropertyChanged(() => this.CurrentNote);
            }
        }

        /// <summary>
        /// Null while CurrentNote is null. Otherwise it is the same Detail object, so the changes
        /// AssignDataContext makes to it land on CurrentNote.
        /// </summary>
        public NoteDetailDataContract NoteDetail
        {
            get
            {
                return this.CurrentNote == null ? null : this.CurrentNote.Detail;
            }
        }

        /// <summary>
        /// The getter reads CurrentNote.Date. The setter fills CreationDate only while it is still
        /// DateTime.MinValue, and any later value goes to ModificationDate. Example: on a fresh
        /// detail the first assignment sets the creation date and a second one sets the
        /// modification date.
        /// </summary>
        public DateTime Date
        {
            get
            {
                return this.CurrentNote.Date;
            }

            set
            {
                if (CurrentNote.Detail.CreationDate == DateTime.MinValue)
                {
                    CurrentNote.Detail.CreationDate = value;
                }
                else
                {
                    CurrentNote.Detail.ModificationDate = value;
                }
                
                RaisePropertyChanged(() => this.Date);
            }
        }

        public string UserName
        {
            get
            {
                return this.CurrentNote.Detail.CreatorUserIdentifier.UserName;
            }
        }

        /// <summary>
        /// Each change reruns the length check and notifies SaveIsEnable, because Save depends on
        /// the text.
        /// </summary>
        public string NoteText
        {
            get
            {
                return _noteText;
            }

            set
            {
                _noteText = value;
                CheckMaxLenght();
                RaisePropertyChanged(() => this.NoteText);
                RaisePropertyChanged(() => this.SaveIsEnable);
            }
        }

        /// <summary>
        /// The limit applies only to EHR notes. Example: 2000 characters with IsEhr true set
        /// MaxLengthExceeded, and the same text with IsEhr false clears it. A null text always
        /// clears it.
        /// </summary>
        private void CheckMaxLenght()
        {
            if (NoteText != null && _isehr && NoteText.Length > MaxLenghtNote)
            {
                MaxLengthExceeded = true;
            }
            else
            {
                MaxLengthExceeded = false;
            }
        }

        /// <summary>
        /// An empty string is stored as null, so a cleared subject equals the null _originalSubject
        /// of a new note in SaveIsEnable. The search box still receives the raw value.
        /// </summary>
        public string SubjectText
        {
            get
            {
                return this._subject;
            }

            set
            {
                _subject = string.IsNullOrEmpty(value) ? null : value;
                SearchViewModel.SetSearchStringValue(value, false);
                RaisePropertyChanged(() => SubjectText);
                RaisePropertyChanged(() => SaveIsEnable);
            }
        }

        /// <summary>
        /// Lives on CurrentNote, so replacing CurrentNote also replaces the subject.
        /// </summary>
        public SubjectDataContract Subject
        {
            get
            {
                return this.CurrentNote.Subject;
            }

            set
            {
                this.CurrentNote.Subject = value;
                RaisePropertyChanged(() => Subject);
                RaisePropertyChanged(() => SaveIsEnable);
            }
        }

        /// <summary>
        /// The private setter also updates IsEdited, so both always agree.
        /// </summary>
        public bool IsNewNote
        {
            get
            {
                return this._newNote;
            }

            private set
            {
                this._newNote = value;
                this.IsEdited = value.ToString(CultureInfo.InvariantCulture);
            }
        }

        public string IsEdited
        {
            get
            {
                return _isEdited;
            }

            private set
            {
                _isEdited = value;
                RaisePropertyChanged(() => this.IsEdited);
            }
        }

        public Visibility TypeSectionEnabled
        {
            get
            {
                return this.Module == ModuleType.Prescription ? Visibility.Visible : Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Outside the Prescription module assignments are ignored. Inside it, true selects the
        /// Prescription type and false selects Service.
        /// </summary>
        public bool IsPrescriptionTypeSelected
        {
            get
            {
                return _isPrescriptionTypeSelected;
            }

            set
            {
                if (this.Module == ModuleType.Prescription)
                {
                     _isPrescriptionTypeSelected = value;
                    this.Type = _isPrescriptionTypeSelected ? NoteType.Prescription : NoteType.Service;
                }
            }
        }

        /// <summary>
        /// Every assignment recomputes the Warning and Private availability for the new type. In
        /// the Prescription module, a type whose DIS number is empty disables the private checkbox
        /// and then forces IsPrivate true: PrivateEnabled=false clears it first, and the next line
        /// sets it. Otherwise the checkbox is enabled only for non-EHR notes, and enabling it
        /// unchecks IsPrivate.
        /// </summary>
        public NoteType Type
        {
            get 
            {
                return _noteType;
            }

            set
            {
                _noteType = value; 
                // Outside the Prescription module warnings are always allowed. Inside it only a
                // Prescription note may carry one, so switching to Service turns WarningEnabled
                // off, and its setter clears Warning.
                WarningEnabled = this.Module != ModuleType.Prescription || _noteType == NoteType.Prescription;
                if (Module == ModuleType.Prescription)
                {
                    var noteType = Type == NoteType.Service ? _txDisNumber : _disNumber;
                    if (string.IsNullOrEmpty(noteType))
                    {
                        PrivateEnabled = false;
                        IsPrivate = true;
                    }
                    else
                    {
                        PrivateEnabled = !_isehr;
                        if (PrivateEnabled)
                        {
                            IsPrivate = false;
                        }
                    }
                }
                else
                {
                    PrivateEnabled = !_isehr;
                    if (PrivateEnabled)
                    {
                        IsPrivate = false;
                    }
                }
                RaisePropertyChanged(() => Type);
                RaisePropertyChanged(() => this.IsPrescriptionTypeSelected);
                RaisePropertyChanged(() => SaveIsEnable);
                RaisePropertyChanged(() => WarningSectionEnabled);
            }
        }

        /// <summary>
        /// The warning section is shown only for the Patient, Prescription and DIS_EServices
        /// modules.
        /// </summary>
        public Visibility WarningSectionEnabled
        {
            get
            {
                return this.Module == ModuleType.Patient || this.Module == ModuleType.Prescription || this.Module == ModuleType.DIS_EServices ? Visibility.Visible : Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Acts only on a real change. Turning the warning on disables IsEhrEnabled, whose setter
        /// then clears IsEhr.
        /// </summary>
        public bool Warning
        {
            get 
            {
                return this._warning;
            }

            set 
            {
                if (value != _warning)
                {
                    _warning = value;
                    IsEhrEnabled = !_warning && !_isprivate;
                    RaisePropertyChanged(() => Warning);
                    RaisePropertyChanged(() => SaveIsEnable);
                }
            }
        }

        /// <summary>
        /// Acts only on a real change, and like Warning it keeps EHR available only when neither
        /// flag is set.
        /// </summary>
        public bool IsPrivate
        {
            get
            {
                return this._isprivate;
            }

            set
            {
                if (value != _isprivate)
                {
                    _isprivate = value;
                    IsEhrEnabled = !_warning && !_isprivate;
                    RaisePropertyChanged(() => IsPrivate);
                    RaisePropertyChanged(() => SaveIsEnable);
                }
            }
        }

        public bool EhrAlreadyExistInContext
        {
            get 
            {
                return this._ehrAlreadyExistInContext;
            }

            set 
            {
                this._ehrAlreadyExistInContext = value; 
                RaisePropertyChanged(() => EhrAlreadyExistInContext);
            }
        }

        public bool IsEhr
        {
            get 
            {
                return this._isehr;
            }

            set 
            {
                if (value != _isehr)
                {
                    _isehr = value;
                    // The length limit depends on EHR, so the check runs again whenever this flag
                    // flips.
                    CheckMaxLenght();
                    // An active warning keeps WarningEnabled as it is. On a non-private note the
                    // private checkbox is enabled only while EHR is clear.
                    if (!_warning)
                    {
                        WarningEnabled = !_isehr;
                    }
                    if (!this._isprivate)
                    {
                        PrivateEnabled = !_isehr;
                    }
                    RaisePropertyChanged(() => (IsEhr));
                    RaisePropertyChanged(() => SaveIsEnable);
                }
            }
        }

        /// <summary>
        /// No equality check, so every assignment raises all three Enabled notifications. Setting
        /// it false also clears IsEhr.
        /// </summary>
        public bool IsEhrEnabled
        {
            get
            {
                return _isehrEnabled;
            }

            set
            {
                    _isehrEnabled = value;
                    if (!_isehrEnabled)
                    {
                        IsEhr = false;
                    }
                    RaisePropertyChanged(() => IsEhrEnabled);
                    RaisePropertyChanged(() => WarningEnabled);
                    RaisePropertyChanged(() => PrivateEnabled);
            }
        }

        /// <summary>
        /// Setting it false clears Warning, and Warning's setter then recomputes IsEhrEnabled.
        /// </summary>
        public bool WarningEnabled
        {
            get
            {
                return _warningEnabled;
            }

            set
            {
                    _warningEnabled = value;
                    if (!_warningEnabled)
                    {
                        this.Warning = false;
                    }
                    RaisePropertyChanged(() =>  IsEhrEnabled);
                    RaisePropertyChanged(() => WarningEnabled);
                    RaisePropertyChanged(() => PrivateEnabled);
            }
        }

        /// <summary>
        /// Setting it false clears IsPrivate, and IsPrivate's setter then recomputes IsEhrEnabled.
        /// </summary>
        public bool PrivateEnabled
        {
            get
            {
                return _isprivateEnabled;
            }

            set
            {
                    _isprivateEnabled = value;
                    if (!_isprivateEnabled)
                    {
                        IsPrivate = false;
                    }
                    RaisePropertyChanged(() => IsEhrEnabled);
                    RaisePropertyChanged(() => WarningEnabled);
                    RaisePropertyChanged(() => PrivateEnabled);
            }
        }

        /// <summary>
        /// Skips unchanged values. Only TypeList is re-raised, because the offered types depend on
        /// this value.
        /// </summary>
        public ModuleSpecificType ModuleSpecificSourceType
        {
            get
            {
                return _moduleSpecificSourceType;
            }

            private set
            {
                if (value == _moduleSpecificSourceType)
                {
                    return;
                }
                _moduleSpecificSourceType = value;
                RaisePropertyChanged(() => TypeList);
            }
        }

        /// <summary>
        /// Builds a new collection on each read. An EHR prescription with PrescriptionNote is
        /// handled like ProfessionalServiceNote, so it offers only Prescription. PrescriptionNote
        /// alone offers only Service, and every other source type offers all types except Undefined
        /// and Normal.
        /// </summary>
        public ObservableConcurrentCollection<EnumViewModel<NoteType>> TypeList
        {
            get
            {
                var sourceType = this.ModuleSpecificSourceType;
                if (sourceType == ModuleSpecificType.PrescriptionNote && _isEhrPrescription)
                {
                    sourceType = ModuleSpecificType.ProfessionalServiceNote;
                }

                switch (sourceType)
                {
                    case ModuleSpecificType.PrescriptionNote:
                        return
                            new ObservableConcurrentCollection<EnumViewModel<NoteType>>(
                                EnumViewModel<NoteType>.GetItems(new NoteTypeConverter())
                                                       .Where(t => t.Value == NoteType.Service)
                                                       .ToList());
                    case ModuleSpecificType.ProfessionalServiceNote:
                        return
                            new ObservableConcurrentCollection<EnumViewModel<NoteType>>(
                                EnumViewModel<NoteType>.GetItems(new NoteTypeConverter())
                                                       .Where(t => t.Value == NoteType.Prescription)
                                                       .ToList());
                    default:
                        return
                            new ObservableConcurrentCollection<EnumViewModel<NoteType>>(
                                EnumViewModel<NoteType>.GetItems(new NoteTypeConverter())
                                                       .Where(t => t.Value != NoteType.Undefined && t.Value != NoteType.Normal)
                                                       .ToList());
                }
            }
        }

        #region AssigneDataContext

        /// <summary>
        /// Writes the edited values into CurrentNote.Detail and marks it unsynchronized. After
        /// this, SaveIsEnable's text, type and importance comparisons measure against the values
        /// just assigned.
        /// </summary>
        private void DoChangeBeforeAssign()
        {
            MaxLengthExceeded = false;
            IsInError = false;
            CurrentNote.Detail.Text = NoteText;
            CurrentNote.Detail.Type = this.Type;
            CurrentNote.Detail.Importance = GetImportance();
            CurrentNote.Detail.Synchronized = false;
        }

        /// <summary>
        /// Let D be IsDisActivated(). Without D, a warning gives AlerteAndPrivate and no warning
        /// gives Private. With D: warning and private give AlerteAndPrivate, private alone gives
        /// Private, and warning alone gives Alerte. Otherwise the result is Ehr or Normal. So Ehr
        /// and Normal can be returned only while D is true.
        /// </summary>
        private Importance GetImportance()
        {
            if ((!this.ViewModelFactory.ApplicationContext.IsDisActivated() && Warning) || (this.ViewModelFactory.ApplicationContext.IsDisActivated() && Warning && IsPrivate))
            {
                return Importance.AlerteAndPrivate;
            }

            if ((!this.ViewModelFactory.ApplicationContext.IsDisActivated() && !Warning) || (this.ViewModelFactory.ApplicationContext.IsDisActivated() && IsPrivate))
            {
                return Importance.Private;
            }

            if (this.ViewModelFactory.ApplicationContext.IsDisActivated() && Warning)
            {
                return Importance.Alerte;
            }

            if (IsEhr)
            {
                return Importance.Ehr;
            }

            return Importance.Normal;
        }

        /// <summary>
        /// Same mapping as the parameterless overload, except that the last case returns the
        /// importance already on the given note's detail instead of Normal. That happens with D
        /// true and no warning, private or EHR.
        /// </summary>
        private Importance GetImportance(AddNoteDataContract noteData)
        {
            if (Warning)
            {
                if (!this.ViewModelFactory.ApplicationContext.IsDisActivated() || (this.ViewModelFactory.ApplicationContext.IsDisActivated() && IsPrivate))
                {
                    return Importance.AlerteAndPrivate;
                }
            }

            if ((!this.ViewModelFactory.ApplicationContext.IsDisActivated() && !Warning) || (this.ViewModelFactory.ApplicationContext.IsDisActivated() && IsPrivate))
            {
                return Importance.Private;
            }

            if (this.ViewModelFactory.ApplicationContext.IsDisActivated() && Warning)
            {
                return Importance.Alerte;
            }

            if (IsEhr)
            {
                return Importance.Ehr;
            }

            return noteData.NoteDetailData.Importance;
        }

        #endregion

        public bool SaveIsEnable
        {           
            get
            {
                // Each flag below is one input to the rule stated before the return. Text made
                // only of whitespace after plain-text conversion counts as empty.
                bool searchSubject = !SearchViewModel.IsValidationError;
                bool textNote = !string.IsNullOrEmpty(SearchViewModel.SearchString);
                bool noteText = !string.IsNullOrEmpty(FileDataConverter.ToPlainText(NoteText).Trim());
                bool noteSubject = SubjectText != _originalSubject;
                // A missing detail counts as changed, and so does any difference from the stored
                // text or type.
                bool noteChanges = CurrentNote.Detail == null || NoteText != CurrentNote.Detail.Text;
                bool noteTypeChanges = CurrentNote.Detail == null || Type != CurrentNote.Detail.Type;
                bool warningChange = Warning != CurrentNote.Warning;
                bool ehrChange = IsEhr != CurrentNote.IsEHR;
                bool privateChange = IsPrivate != CurrentNote.IsPrivate;
                // An EHR note can be saved only when no EHR note already exists in the context.
                bool canSaveEHR = !IsEhr || !EhrAlreadyExistInContext;
                bool isDisOfNewfoundland = this.IsNewfoundlandAndLabradorDisActivated;

                // Save needs a valid subject search and, when the Newfoundland and Labrador DIS is
                // active, both a subject and non-blank plain text; elsewhere either one is enough.
                // It also needs at least one change (or a new note or draft), no EHR conflict in
                // the context and no error.
                return (searchSubject && ((isDisOfNewfoundland && textNote && noteText) || (!isDisOfNewfoundland && (textNote || noteText))) && (noteSubject || IsNewNote || _isNoteDraft || noteChanges || noteTypeChanges || warningChange || ehrChange || privateChange) && canSaveEHR && !IsInError);
            }           
        }

        [ValidationErrorHandling]
        public virtual void DoCancel()
        {
            MaxLengthExceeded = false;
            IsInError = false;
            NoteText = string.Empty;
            SubjectText = null;
            this.IsEhr = false;
            this.IsPrivate = false;
            this.Warning = false;
            ModuleSpecificSourceType = ModuleSpecificType.None;
            _txDisNumber = string.Empty;
            _sourceId = null;
            _isEhrPrescription = false;
            _attachNotesData = null;
        }

        private void RaiseSaveIsEnable()
        {
            RaisePropertyChanged(() => SaveIsEnable);
        }
        
        /// <summary>
        /// DoChangeBeforeAssign runs first so that NoteDetail carries the edits. The DIS number
        /// stored on the note follows the same Service/other choice used elsewhere.
        /// </summary>
        public void AssignDataContext(ref AddNoteDataContract dataContract)
        {
            DoChangeBeforeAssign();
            NoteDetail.DisNumber = this.Type == NoteType.Service ? _txDisNumber : _disNumber;
            // A Service note points at the active prescription service when its UniqueId is not
            // Guid.Empty; otherwise Source keeps whatever the caller passed in. Every other type
            // uses _sourceId.
            if (Type == NoteType.Service && !ActivePrescriptionService.UniqueId.Equals(Guid.Empty))
            {
                dataContract.Source = ActivePrescriptionService.UniqueId;
            }
            else if (Type != NoteType.Service)
            {
                dataContract.Source = _sourceId;
            }
            dataContract.SourceType = this.Module;
            dataContract.NoteDetailData = NoteDetail;
            dataContract.ModuleSpecificSourceType = ModuleSpecificSourceType;
            dataContract.Subject = Subject;
            // Both service references are cleared first so that values the caller put there do not
            // survive. Then only the one that matches Module is attached: the prescription service
            // for Prescription, or a non-null professional service for DIS_EServices.
            dataContract.PrescriptionService = null;
            dataContract.ProfessionalService = null;
            if (Module == ModuleType.Prescription)
            {
                dataContract.PrescriptionService = ActivePrescriptionService;
            }
            else if (Module == ModuleType.DIS_EServices && ActiveProfessionalService != null)
            {
                dataContract.ProfessionalService = ActiveProfessionalService;
            }
        }

        /// <summary>
        /// Batch path: it needs the batch data stored by EditBatchNote. The batch data builds the
        /// list from one template note, and then the importance of each note is computed again
        /// through the overload that falls back on that note's own importance.
        /// </summary>
        public void AssignDataContext(ref List<AddNoteDataContract> attachData)
        {
            this.DoChangeBeforeAssign();
            AddNoteDataContract noteData = new AddNoteDataContract
                                               {
                                                       SourceType = this.Module,
                                                       Subject = this.Subject,
                                                       NoteDetailData = NoteDetail
                                               };

            _attachNotesData.BuildNotes(ref attachData, this.Type, noteData);

            foreach (AddNoteDataContract addNoteDataContract in attachData)
            {
                addNoteDataContract.NoteDetailData.Importance = GetImportance(addNoteDataContract);
            }
        }

        /// <summary>
        /// Builds a draft without calling DoChangeBeforeAssign. The current text, type and
        /// importance are set on the object returned by Clone, or on a new bare detail when
        /// CurrentNote is null. Unlike AssignDataContext, Source is always _sourceId and both
        /// active services are included as they are.
        /// </summary>
        public AddNoteDataContract GetNoteDraft()
        {
            var noteDetail = CurrentNote != null ? (NoteDetailDataContract)this.CurrentNote.Detail.Clone() : null;

            if (noteDetail != null)
            {
                noteDetail.Text = this.NoteText;
                noteDetail.Type = this.Type;
                noteDetail.Importance = GetImportance();
            }
            else
            {
                noteDetail = new NoteDetailDataContract
                {
                    Text = this.NoteText,
                    Type = this.Type,
                    Importance = GetImportance()
                };
            }
            return new AddNoteDataContract
                       {
                           Source = _sourceId,
                           SourceType = this.Module,
                           Subject = this.Subject,
                           NoteDetailData = noteDetail,
                           PrescriptionService = ActivePrescriptionService,
                           ProfessionalService = ActiveProfessionalService
                       };
        }
    }
}
