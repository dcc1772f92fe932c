/*
 * Edits one third-party special consideration entry of a prescription's third-party group. A
 * Navigate request supplies the entry, the group, the product id, the service date and the patient
 * card map. OnNavigatedTo stores them and calls Load, which passes insurance, product and date
 * context to the special consideration, category and program search view models. Picking a search
 * result builds a fresh ThirdPartySpecialConsiderationDataContract with an attached note and makes
 * it the Binding, while picking a program fills ExceptionDrugCode. Save and Cancel each raise a
 * ModalResult event carrying IsNewOne, with the edited Binding only on save, then clear the search
 * strings and ItemsList.
 */
namespace Pharmacy.Presentation.ViewModel
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Windows;
    using System.Windows.Input;
    using Pharmacy.DataContract.Note;
    using Microsoft.Practices.Prism.Commands;
    using Pharmacy.DataContract.Patient;
    using Pharmacy.DataContract.Prescription;
using ThirdPartySpecialConsiderationDataContract = Pharmacy.DataContract.Prescription.ThirdPartySpecialConsiderationDataContract;
    using Pharmacy.Presentation.Container;
    using Pharmacy.Presentation.Container.Event;
    using Infrastructure.Common;
    using Infrastructure.Common.Collection;
    using Infrastructure.Common.Helpers;
    using Infrastructure.DataContract;
    using Infrastructure.DataContract.CDM;
    using Infrastructure.DataContract.Common;
    using Infrastructure.DataContract.Enum;
    using Pharmacy.Presentation.Container.Event.Prescription;
    using Pharmacy.Presentation.Container.Interface;
    using Pharmacy.Presentation.Container.Interface.Note;
    using Pharmacy.Presentation.ViewModel.Interface;
    using Pharmacy.DataContract.Common;
    using Pharmacy.Common.Helper;
    using Pharmacy.Presentation.Container.Interface.Prescription;
    using Pharmacy.Presentation.ViewModelService.Navigation;
    using Pharmacy.Presentation.ViewModelService.Persistence;
    using Pharmacy.Presentation.ViewportManager;
    using ThirdPartySettingsGridViewItemModelResources = Pharmacy.Presentation.ViewModel.Resources.ThirdPartySettingsGridViewItemModel;
    using Common;
    using Pharmacy.Presentation.Helpers;

    /// <summary>
    /// The group is read as TPersistedDataContract and then tested against
    /// ThirdPartyGroupViewModelDataContract or NmsExternalModuleGroupViewModelDataContract, so any
    /// other contract type leaves insurance, patient card and note subject unset. The converter
    /// attribute names the ThirdPartyGroupViewModelDataContract closed type.
    /// </summary>
    [TypeConverter(typeof(Pharmacy.Presentation.ViewModelService.Converter.ViewModelConverter<ThirdPartySettingsEditorViewModel<ThirdPartyGroupViewModelDataContract>, IThirdPartySettingsEditorViewModel>))]
    public class ThirdPartySettingsEditorViewModel<TPersistedDataContract> : ContainerViewModel<ThirdPartySpecialConsiderationDataContract>,
                                                                             IThirdPartySettingsEditorViewModel, IParentNoteGridViewModel
        where TPersistedDataContract : Infrastructure.DataContract.DataContractBase
    {
        /// <summary>
        /// Resolved only on the first read of SearchViewModel, which caches it in the field below
        /// so its event wiring happens once.
        /// </summary>
        private readonly Lazy<ISpecialConsiderationSearchViewModel> _lazySearchViewModelFactory;
        private ISpecialConsiderationSearchViewModel _searchViewModel;

        /// <summary>
        /// Resolved on the first read of CategorySearchViewModel, cached the same way as the
        /// special consideration search.
        /// </summary>
        private readonly Lazy<ICategorySearchViewModel> _lazyCategorySearchViewModelFactory;
        private ICategorySearchViewModel _categorySearchViewModel;
        /// <summary>
        /// Unlike the other two searches, the program search is resolved eagerly in the
        /// constructor.
        /// </summary>
        private readonly Lazy<ISpecialProgramSearchViewModel> _searchProgramViewModelFactory;

        /// <summary>
        /// Created on first read of NoteGridViewModel; IsValueCreated tells that getter whether the
        /// one-time setup is still pending.
        /// </summary>
        private readonly Lazy<INoteGridViewModel> _noteGridViewModelFactory;
        /// <summary>
        /// Set from the "IsNewOne" navigation parameter; it changes the save rules, how notes are
        /// stored on save, and whether IsOtherSpecialConsideration can be true.
        /// </summary>
        private bool _isNewOne = false;
        private Guid _productUniqueId;
        private DateTime? _serviceDate;
        private string _noteDetail;
        private readonly DelegateCommand _saveCommand;
        private readonly DelegateCommand _cancelCommand;
        /// <summary>
        /// Assigned from the "PatientThirdPartyList" navigation parameter in OnNavigatedTo.
        /// </summary>
        public Dictionary<PatientCardDataContract, ThirdPartyDataContract> PatientThirdPartyList { get; set; }
        /// <summary>
        /// Receives each result handled by SearchViewModelSearchResultChosenEvent; Load, DoSave and
        /// DoCancel clear it.
        /// </summary>
        public ObservableConcurrentCollection<object> ItemsList { get; set; }
        /// <summary>
        /// Collapsed means the category search is shown; SearchCategoryVisibility is always the
        /// opposite of this field.
        /// </summary>
        private Visibility _searchAllVisibility = Visibility.Collapsed;

        /// <summary>
        /// typeof on the open generic gives one base name for every TPersistedDataContract.
        /// </summary>
        public ThirdPartySettingsEditorViewModel()
            : base(typeof (ThirdPartySettingsEditorViewModel<>).Name)
        {
            _lazySearchViewModelFactory = GetViewModelFactory<ISpecialConsiderationSearchViewModel>();

            _lazyCategorySearchViewModelFactory = GetViewModelFactory<ICategorySearchViewModel>();
            _searchProgramViewModelFactory = GetViewModelFactory<ISpecialProgramSearchViewModel>();
            // Resolving and subscribing here lets Load and the ExceptionDrugCode setter use
            // SearchViewModelProgram without a creation step.
            SearchViewModelProgram = _searchProgramViewModelFactory.Value;
            SearchViewModelProgram.SearchResultChosenEvent += SearchVmSearchResultChosenEvent;

            _noteGridViewModelFactory = GetViewModelFactory<INoteGridViewModel>(true);
            ItemsList = new ObservableConcurrentCollection<object>();

            _cancelCommand = new DelegateCommand(DoCancel);
            // CanDoSave defers to IsSaveEnabled, so every setter that affects those rules calls
            // RaiseCanExecuteChanged to refresh the button.
            _saveCommand = new DelegateCommand(DoSave, CanDoSave);

        }

        /// <summary>
        /// Handles the program search only. The chosen value is cast to SpecialProgramDataContract
        /// and its Code goes through the ExceptionDrugCode setter, which also writes it back to the
        /// program search string and re-evaluates save.
        /// </summary>
        private void SearchVmSearchResultChosenEvent(object sender, SearchResultChosenEventArgs e)
        {
            if (e.Choice == null || e.Choice.Value == null)
                return;

            var selectedItem = (SpecialProgramDataContract) e.Choice.Value;
            ExceptionDrugCode = selectedItem.Code;
        }

        public ISpecialConsiderationSearchViewModel SearchViewModel
        {
            get
            {
                // First access creates and wires the search. Results share the handler with the
                // category search, and an EmptySearchStringEvent from it switches the view back to
                // category search.
                if (_searchViewModel == null)
                {
                    _searchViewModel = _lazySearchViewModelFactory.Value;
                    _searchViewModel.SearchResultChosenEvent += SearchViewModelSearchResultChosenEvent;
                    Subscribe<SpecialConsiderationSearchViewModelEvent.EmptySearchStringEvent>(_searchViewModel, SwitchToCategorySearch);
                }
                return _searchViewModel;
            }
        }

        public ICategorySearchViewModel CategorySearchViewModel
        {
            get
            {
                if (_categorySearchViewModel == null)
                {
                    _categorySearchViewModel = _lazyCategorySearchViewModelFactory.Value;
                    _categorySearchViewModel.SearchResultChosenEvent += SearchViewModelSearchResultChosenEvent;
                    // Typing in the category search is routed to CategorySearchStringChanged,
                    // which moves the text into the full search.
                    Subscribe<CategorySearchViewModelEvent.SearchStringChangedEvent>(_categorySearchViewModel, CategorySearchStringChanged);
                }
                return _categorySearchViewModel;
            }
        }

        public ISpecialProgramSearchViewModel SearchViewModelProgram { get; set; }

        public INoteGridViewModel NoteGridViewModel
        {
            get
            {
                // Setup runs only before the lazy value exists, so the parent link and button
                // visibility are set once and later reads return the configured instance.
                if (!_noteGridViewModelFactory.IsValueCreated)
                {
                    _noteGridViewModelFactory.Value.ParentNoteGridViewModel = this;
                    _noteGridViewModelFactory.Value.IsBtnNoteVisible = true;
                }
                return _noteGridViewModelFactory.Value;
            }
        }

        /// <summary>
        /// Filled in OnNavigatedTo with an "as" cast of the IThirdPartyGroupViewModel parameter, so
        /// it is null when that view model does not implement
        /// IPersistenceService&lt;TPersistedDataContract&gt;.
        /// </summary>
        public IPersistenceService<TPersistedDataContract> PrescriptionThirdPartyGroup { get; set; }

        /// <summary>
        /// Binding may have been replaced just before this call, so every property derived from it
        /// gets a change notice before the group context is applied.
        /// </summary>
        public void Load()
        {
            ItemsList.Clear();
          
            NoteDetail = string.Empty;

            RaisePropertyChanged(() => IsOtherSpecialConsideration);
            RaisePropertyChanged(() => IsSpecialConsideration);
            RaisePropertyChanged(() => Description);
            RaisePropertyChanged(() => Type);
            RaisePropertyChanged(() => IsCode41);
            RaisePropertyChanged(() => StartDate);
            RaisePropertyChanged(() => EndDate);
            RaisePropertyChanged(() => ExceptionDrugCode);
            RaisePropertyChanged(() => Code);
            RaisePropertyChanged(() => IsNewOne);
            RaisePropertyChanged(() => IsAutorisation);
            RaisePropertyChanged(() => IsNotAutorisation);

            // AssignDataContext fills the local from the persistence service; both casts below
            // give null for any other contract type.
            TPersistedDataContract thirdPartyGroup = default(TPersistedDataContract);
            AssignDataContext(PrescriptionThirdPartyGroup, ref thirdPartyGroup);
            var thirdPartyViewModelData = thirdPartyGroup as ThirdPartyGroupViewModelDataContract;
            var nmsExternalModuleGroupViewModelData = thirdPartyGroup as NmsExternalModuleGroupViewModelDataContract;
            if (SearchViewModelProgram != null)
            {
                // Seeds the program search with the current exception drug code, product and
                // service date; insurance comes only from the ThirdPartyGroupViewModelDataContract
                // variant, otherwise null.
                SearchViewModelProgram.SetSearchStringValue(ExceptionDrugCode);
                SearchViewModelProgram.CurrentInsurance = (thirdPartyViewModelData != null) ? thirdPartyViewModelData.Insurance : null;
                SearchViewModelProgram.ProductUniqueId = ProductUniqueId;
                SearchViewModelProgram.ServiceDate = ServiceDate;
            }

            // Reading SearchViewModel here also creates and wires it on first use.
            if (SearchViewModel != null)
            {
                if (thirdPartyViewModelData != null)
                {
                    SearchViewModel.CurrentInsurance = thirdPartyViewModelData.Insurance;
                    // Only the ThirdPartyGroupViewModelDataContract variant refreshes the category
                    // search, passing the insurance keyed by its type name; the Nms variant only
                    // sets the search's insurance.
                    RequestNavigate(CategorySearchViewModel, NavigationRequestType.Refresh, new ViewParameterCollection()
                    {
                        {typeof(InsuranceDataContract).Name, thirdPartyViewModelData.Insurance}
                    });
                }
                else if (nmsExternalModuleGroupViewModelData != null)
                {
                    SearchViewModel.CurrentInsurance = nmsExternalModuleGroupViewModelData.Insurance;
                }
                RaisePropertyChanged(() => SearchViewModel);
            }

            // Save state is recomputed after the context is in place, and the dirty flags are
            // cleared so the loaded state counts as unmodified.
            _saveCommand.RaiseCanExecuteChanged();
            ClearDirtyFlags();
        }

        /// <summary>
        /// Localized text of the consideration type, or null with no Binding or consideration.
        /// IsSaveEnabled looks for "DIN/PIN" inside this text.
        /// </summary>
        public string Type
        {
            get
            {
                if (Binding == null || Binding.SpecialConsideration == null)
                    return null;

                return Converter.SpecialConsiderationTypeConverter.GetLocalizeText(Binding.SpecialConsideration.Type);
            }
        }

        public bool IsNewOne
        {
            get { return _isNewOne; }
            set
            {
                _isNewOne = value;
                RaisePropertyChanged(() => IsNewOne);
            }
        }

        public Guid ProductUniqueId
        {
            get { return _productUniqueId; }
            set
            {
                _productUniqueId = value;
                RaisePropertyChanged(() => ProductUniqueId);
            }
        }

        public DateTime? ServiceDate
        {
            get { return _serviceDate; }
            set
            {
                _serviceDate = value;
                RaisePropertyChanged(() => ServiceDate);
            }
        }

        /// <summary>
        /// Authorization entries need an exception drug code and a start date. Any other entry with
        /// a drug code can be saved. Without a code, an existing entry defers to
        /// NoteGridViewModel.CanSave, and a new one needs a Code or a Type text containing
        /// "DIN/PIN". Example: new entry, empty drug code, empty Code, Type "Other" gives false;
        /// Type "DIN/PIN change" gives true.
        /// </summary>
        public bool IsSaveEnabled
        {
            get
            {
                if (IsAutorisation)
                {
                    return !string.IsNullOrEmpty(ExceptionDrugCode) && StartDate.HasValue;
                }

                if (string.IsNullOrEmpty(ExceptionDrugCode))
                {
                    if (!IsNewOne)
                        return NoteGridViewModel.CanSave();
                    if (string.IsNullOrEmpty(Code) && (String.IsNullOrEmpty(Type) || !Type.Contains("DIN/PIN")))
                        return false;
                }

                return true;
            }
        }

        /// <summary>
        /// True only when the bound consideration's type is Authorization; false with no Binding or
        /// consideration.
        /// </summary>
        public bool IsAutorisation
        {
            get { return Binding != null && Binding.SpecialConsideration != null && Binding.SpecialConsideration.Type == SpecialConsiderationType.Authorization; }
        }

        public bool IsNotAutorisation
        {
            get { return !IsAutorisation; }
        }

        /// <summary>
        /// The setter re-evaluates save because authorization entries need a start date; EndDate
        /// plays no part in IsSaveEnabled and skips that step.
        /// </summary>
        public DateTime? StartDate
        {
            get
            {
                return (Binding != null) ? (DateTime?)Binding.StartDate : null;
            }
            set
            {
                Binding.StartDate = value;
                RaisePropertyChanged(() => StartDate);
                _saveCommand.RaiseCanExecuteChanged();
            }
        }

        public DateTime? EndDate
        {
            get
            {
                return (Binding != null) ? (DateTime?)Binding.EndDate : null;
            }
            set
            {
                Binding.EndDate = value;
                RaisePropertyChanged(() => EndDate);
            }
        }

        /// <summary>
        /// Without a Binding the getter gives an empty string. The setter mirrors the value into
        /// the program search box, keeping it in step with the field.
        /// </summary>
        public string ExceptionDrugCode
        {
            get
            {
                return Binding != null ? Binding.ExceptionDrugCode : String.Empty;
            }
            set
            {
                Binding.ExceptionDrugCode = value;
                SearchViewModelProgram.SetSearchStringValue(value);
                RaisePropertyChanged(() => ExceptionDrugCode);
                _saveCommand.RaiseCanExecuteChanged();
            }
        }

        public string NoteDetail
        {
            get
            {
                return _noteDetail;
            }
            set
            {
                _noteDetail = value;
                RaisePropertyChanged(() => NoteDetail);
            }
        }

        /// <summary>
        /// True for an InterventionCode whose code equals "41" ignoring case, or for any
        /// Authorization type. When a new result makes this true, its start date is set to the
        /// current UTC time.
        /// </summary>
        public bool IsCode41
        {
            get
            {
                if (Binding != null && Binding.SpecialConsideration != null)
                {
                    var isEqualToCode41 = Binding.SpecialConsideration.Type.Equals(SpecialConsiderationType.InterventionCode)
                        && Binding.SpecialConsideration.Code.Equals("41", StringComparison.InvariantCultureIgnoreCase);

                    return (isEqualToCode41 || Binding.SpecialConsideration.Type.Equals(SpecialConsiderationType.Authorization));
                }
                return false;
            }
        }

        /// <summary>
        /// Mask comes from InputMaskHelper for "SpecialConsiderationCode", chosen by the
        /// consideration type; empty with no consideration.
        /// </summary>
        public string CodeInputMask
        {
            get
            {
                if (Binding != null && Binding.SpecialConsideration != null)
                {
                    return InputMaskHelper<ThirdPartySpecialConsiderationDataContract>.InputMask("SpecialConsiderationCode", typeof(SpecialConsiderationType), Binding.SpecialConsideration.Type);
                }
                return string.Empty;
            }
        }

        /// <summary>
        /// Reads the Current text of the consideration's description. The setter acts only on a
        /// changed value, replacing the description with a new StringDataContract and notifying the
        /// flags that depend on it.
        /// </summary>
        public string Description
        {
            get
            {
                if (Binding != null && Binding.SpecialConsideration != null)
                    return Binding.SpecialConsideration.Description.Current;
                return string.Empty;
            }
            set
            {
                if (!Binding.SpecialConsideration.Description.Current.Equals(value))
                {
                    Binding.SpecialConsideration.Description = new StringDataContract(value);
                    RaisePropertyChanged(() => Description);
                    RaisePropertyChanged(() => IsSaveEnabled);
                    RaisePropertyChanged(() => IsAutorisation);
                    RaisePropertyChanged(() => IsNotAutorisation);
                    _saveCommand.RaiseCanExecuteChanged();
                }
            }
        }

        /// <summary>
        /// For a regular consideration the getter shows the catalog code. For an "other" one, or
        /// with no consideration, it shows SpecialConsiderationCode on the entry, the only field
        /// the setter writes.
        /// </summary>
        [DataContractAssociation(typeof (ThirdPartySpecialConsiderationDataContract), "SpecialConsiderationCode")]
        public string Code
        {
            get
            {
                if (Binding == null)
                    return string.Empty;

                if (Binding.SpecialConsideration != null && !SpecialConsiderationHelper.IsOtherSpecialConsideration(Binding.SpecialConsideration))
                    return Binding.SpecialConsideration.Code;

                return Binding.SpecialConsiderationCode;
            }
            set
            {
                Binding.SpecialConsiderationCode = value;
                RaisePropertyChanged(() => Code);
                _saveCommand.RaiseCanExecuteChanged();
            }
        }

        /// <summary>
        /// Fixed resource text; it does not depend on the Binding.
        /// </summary>
        public string EditorTitle
        {
            get
            {
                return ThirdPartySettingsGridViewItemModelResources.SpecialConsiderationTypeService;
            }
        }

        public bool IsSpecialConsideration
        {
            get
            {
                return (!IsOtherSpecialConsideration);
            }
        }

        /// <summary>
        /// Also requires IsNewOne, so an existing entry always reports IsSpecialConsideration as
        /// true.
        /// </summary>
        public bool IsOtherSpecialConsideration
        {
            get
            {
                return Binding != null && SpecialConsiderationHelper.IsOtherSpecialConsideration(Binding.SpecialConsideration) && IsNewOne;
            }
        }

        /// <summary>
        /// Both notices are raised because SearchCategoryVisibility is derived from this same
        /// field.
        /// </summary>
        public Visibility SearchAllVisibility
        {
            get { return _searchAllVisibility; }
            set
            {
                _searchAllVisibility = value;
                RaisePropertyChanged(() => SearchAllVisibility);
                RaisePropertyChanged(() => SearchCategoryVisibility);
            }
        }

        public Visibility SearchCategoryVisibility
        {
            get
            {
                return _searchAllVisibility == Visibility.Collapsed ? Visibility.Visible : Visibility.Collapsed;
            }
        }

        /// <summary>
        /// Typing in the category search switches to the full search and hands it the typed text
        /// through a refresh parameter.
        /// </summary>
        private void CategorySearchStringChanged(CategorySearchViewModelEvent.SearchStringChangedEvent obj)
        {
            SearchAllVisibility = Visibility.Visible;

            RequestNavigate(SearchViewModel, NavigationRequestType.Refresh, new ViewParameterCollection()
            {
                {"ParameterSetSpecialConsiderationSearchString", obj.Argument},
            });
            
        }

        /// <summary>
        /// When the full search is emptied, the view switches back to the category search and
        /// refreshes it to show its category list.
        /// </summary>
        private void SwitchToCategorySearch(SpecialConsiderationSearchViewModelEvent.EmptySearchStringEvent obj)
        {
            SearchAllVisibility = Visibility.Collapsed;

            RequestNavigate(CategorySearchViewModel, NavigationRequestType.Refresh, new ViewParameterCollection()
            {
                {"ParameterDisplaySpecialConsiderationCategorySearch", null}
            });
        }

        public ICommand SaveCommand
        {
            get { return _saveCommand; }
        }

        public ICommand CancelCommand
        {
            get { return _cancelCommand; }
        }

        private bool CanDoSave()
        {
            return IsSaveEnabled;
        }

        /// <summary>
        /// Shared by both searches. It takes a SpecialConsiderationDataContract directly. Otherwise
        /// it checks CategoryThirdPartyDisplayDataContract at the value, then child, then
        /// grandchild choice, and the first one with a consideration wins. Example: a category with
        /// none whose ChildChoice holds a display with one yields the child's consideration. Deeper
        /// levels are not examined.
        /// </summary>
        public void SearchViewModelSearchResultChosenEvent(object sender, SearchResultChosenEventArgs e)
        {
            if (e.Choice == null || e.Choice.Value == null)
                return;

            var result = e.Choice.Value as SpecialConsiderationDataContract;

            if (result == null)
            {
                var categoryThirdPartyDisplay = e.Choice.Value as CategoryThirdPartyDisplayDataContract;
                if (categoryThirdPartyDisplay != null && categoryThirdPartyDisplay.CategoryThirdParty.SpecialConsideration != null)
                {
                    result = categoryThirdPartyDisplay.CategoryThirdParty.SpecialConsideration;
                }
                else if (e.Choice.ChildChoice != null)
                {
                    categoryThirdPartyDisplay = e.Choice.ChildChoice.Value as CategoryThirdPartyDisplayDataContract;
                    if (categoryThirdPartyDisplay != null && categoryThirdPartyDisplay.CategoryThirdParty.SpecialConsideration != null)
                    {
                        result = categoryThirdPartyDisplay.CategoryThirdParty.SpecialConsideration;
                    }
                    else if (e.Choice.ChildChoice.ChildChoice != null)
                    {
                        categoryThirdPartyDisplay = e.Choice.ChildChoice.ChildChoice.Value as CategoryThirdPartyDisplayDataContract;
                        if (categoryThirdPartyDisplay != null && categoryThirdPartyDisplay.CategoryThirdParty.SpecialConsideration != null)
                        {
                            result = categoryThirdPartyDisplay.CategoryThirdParty.SpecialConsideration;
                        }
                    }
                }
            }

            // The search box is cleared once a choice is taken.
            SearchViewModel.SetSearchStringValue(String.Empty);
            
            ItemsList.Add(result);

            if (result != null)
            {
                // The group is read again to build the note subject "insurance name - code".
                // Example: insurance "Alpha", code "41" gives "Alpha - 41"; a ThirdPartyGroup
                // without insurance gives " - 41".
                TPersistedDataContract thirdPartyGroup = default(TPersistedDataContract);
                AssignDataContext(PrescriptionThirdPartyGroup, ref thirdPartyGroup);
                var thirdPartyViewModelData = thirdPartyGroup as ThirdPartyGroupViewModelDataContract;
                var nmsExternalModuleGroupViewModelData = thirdPartyGroup as NmsExternalModuleGroupViewModelDataContract;
                string subjectName = String.Empty;
                if (thirdPartyViewModelData != null)
                {
                    subjectName = string.Format("{0} - {1}", thirdPartyViewModelData.Insurance == null ? String.Empty : thirdPartyViewModelData.Insurance.Name, result.Code);
                }
                else if (nmsExternalModuleGroupViewModelData != null)
                {
                    subjectName = string.Format("{0} - {1}", nmsExternalModuleGroupViewModelData.Insurance.Name, result.Code);
                }

                // Note details already in the grid are copied into the new entry's note.
                NoteDetailDataContract[] noteDetails = new NoteDetailDataContract[0];
                AssignDataContext(NoteGridViewModel, ref noteDetails);

                // For an "other" consideration the code stays null so the user can type it through
                // Code. The patient card is set only for the ThirdPartyGroupViewModelDataContract
                // variant, and the note starts Active with the current UTC time.
                var specialConsideration = new ThirdPartySpecialConsiderationDataContract
                              {
                                      SpecialConsideration = result,
                                      AutomaticSelection = SpecialConsiderationAutomaticSelection.None,
                                      PatientInsuranceCard = (thirdPartyViewModelData == null) ? null : new DataContractBase(thirdPartyViewModelData.PatientCard),
                                      SpecialConsiderationCode = (SpecialConsiderationHelper.IsOtherSpecialConsideration(result) ? null : result.Code),
                                      SpecialConsiderationId = new DataContractBase(result),
                                      Note = new NoteDataContract
                                                 {
                                                     CreationDate = DateTimeContext.UtcNow,
                                                     Subject = new SubjectDataContract
                                                                   {
                                                                       Name = subjectName
                                                                   },
                                                     Status = TypeState.Active,
                                                     NoteDetails = noteDetails
                                                 }
                              };
                
                // Third party id and adjudicator agreement come from the group, falling back to
                // Guid.Empty and AdjudicatorAgreementType.None when insurance or card is missing.
                if (thirdPartyViewModelData != null)
                {
                    specialConsideration.ThirdPartyUniqueId = thirdPartyViewModelData.Insurance == null ? Guid.Empty : thirdPartyViewModelData.Insurance.ThirdPartyUniqueId;
                    specialConsideration.AdjudicatorAgreementType = thirdPartyViewModelData.PatientCard == null ? AdjudicatorAgreementType.None : thirdPartyViewModelData.PatientCard.AdjudicatorAgreementType;
                }

                // The new entry replaces the Binding and the previous entry is dropped; the
                // notices below refresh every property derived from it.
                Binding = specialConsideration;

                // Default start date for code 41 and authorization entries, which IsSaveEnabled
                // needs for authorizations.
                if (IsCode41)
                {
                    Binding.StartDate = DateTimeContext.UtcNow;
                }

                RaisePropertyChanged(() => Description);
                RaisePropertyChanged(() => Type);
                RaisePropertyChanged(() => IsOtherSpecialConsideration);
                RaisePropertyChanged(() => IsSpecialConsideration);
                RaisePropertyChanged(() => IsCode41);
                RaisePropertyChanged(() => CodeInputMask);
                RaisePropertyChanged(() => Code);
                RaisePropertyChanged(() => StartDate);
                RaisePropertyChanged(() => IsAutorisation);
                RaisePropertyChanged(() => IsNotAutorisation);
                _saveCommand.RaiseCanExecuteChanged();
            }
        }

        /// <summary>
        /// Pending grid edits are flushed first so AssignDataContext below reads the latest note
        /// details.
        /// </summary>
        [ValidationErrorHandling]
        public virtual void DoSave()
        {
            NoteGridViewModel.SaveModifiedNote();
            NoteGridViewModel.DoAddNote();


            IsInError = false;

            // For a new entry only the details of its note are replaced; the result handler
            // creates that note when it builds the entry.
            if (IsNewOne)
            {
                NoteDetailDataContract[] noteDetails = new NoteDetailDataContract[0];
                AssignDataContext(NoteGridViewModel, ref noteDetails);
                Binding.Note.NoteDetails = noteDetails;
            }
            else
            {
                // An existing entry without a note gets one whose subject is its code plus a
                // space, e.g. "41 "; otherwise only the details are replaced.
                NoteDetailDataContract[] noteDetails = new NoteDetailDataContract[0];
                AssignDataContext(NoteGridViewModel, ref noteDetails);
                if (Binding.Note == null)
                    Binding.Note = new NoteDataContract
                    {
                        CreationDate = DateTimeContext.UtcNow,
                        Subject = new SubjectDataContract
                        {
                            Name = String.Format("{0} ", Binding.SpecialConsiderationCode)
                        },
                        Status = TypeState.Active,
                        NoteDetails = noteDetails
                    };
                else
                    Binding.Note.NoteDetails = noteDetails;
                
            }


            // Listeners get the edited Binding and IsNewOne, so they can tell an added entry from
            // a changed one; cleanup runs after the event is raised.
            Raise(new GridViewItemEditorEvent.ModalResult<ThirdPartySpecialConsiderationDataContract>(this, ModalResult<ThirdPartySpecialConsiderationDataContract>.Button.Save, IsNewOne, Binding));

            ClearSearchStrings();
            ItemsList.Clear();
        }

        /// <summary>
        /// Cancel sends no entry, only the Cancel button and IsNewOne.
        /// </summary>
        public void DoCancel()
        {
            Raise(new GridViewItemEditorEvent.ModalResult<ThirdPartySpecialConsiderationDataContract>(this, ModalResult<ThirdPartySpecialConsiderationDataContract>.Button.Cancel, IsNewOne, null));
            
            ClearSearchStrings();
            
            ItemsList.Clear();
        }

        /// <summary>
        /// Reading these properties creates and wires the searches if they do not exist yet.
        /// </summary>
        private void ClearSearchStrings()
        {
            ((ISpecialConsiderationSearchViewModel)SearchViewModel).SetSearchStringValue(null);
            ((ICategorySearchViewModel)CategorySearchViewModel).SetSearchStringValue(null);
        }

        /// <summary>
        /// Dirty flag changes also refresh the save command's enabled state.
        /// </summary>
        public override void HandleDirtyFlag(string propertyName)
        {
            base.HandleDirtyFlag(propertyName);
            _saveCommand.RaiseCanExecuteChanged();
        }

        /// <summary>
        /// Only a Navigate request carrying all six parameters targets this editor; Refresh and
        /// Focus never do.
        /// </summary>
        protected override bool IsNavigationTarget(NavigationRequestType requestType, ViewParameterCollection parameterCollection)
        {
            switch (requestType)
            {
                case NavigationRequestType.Navigate:
                    return parameterCollection.ContainsKey("IsNewOne")
                           && parameterCollection.ContainsKey("ProductUniqueId")
                           && parameterCollection.ContainsKey("PatientThirdPartyList")
                           && parameterCollection.Contains<ThirdPartySpecialConsiderationDataContract>()
                           && parameterCollection.Contains<IThirdPartyGroupViewModel>()
                           && parameterCollection.ContainsKey("ServiceDate");

                case NavigationRequestType.Refresh:
                    return false;
                case NavigationRequestType.Focus:
                    return false;
                default:
                    return false;
            }
        }


        /// <summary>
        /// IsNewOne and the group are set before Binding and Load because Load and the derived
        /// flags read them. The note grid gets the entry's note, or is cleared when there is none,
        /// and the view then starts on the category search.
        /// </summary>
        protected override NavigationResult OnNavigatedTo(NavigationRequestType requestType, ViewParameterCollection parameterCollection)
        {
            var result = false;

            switch (requestType)
            {
                case NavigationRequestType.Navigate:
                    IsNewOne = (bool)parameterCollection["IsNewOne"];
                    ProductUniqueId = (Guid)parameterCollection["ProductUniqueId"];
                    PrescriptionThirdPartyGroup = parameterCollection.Item<IThirdPartyGroupViewModel>() as IPersistenceService<TPersistedDataContract>;
                    PatientThirdPartyList = (Dictionary<PatientCardDataContract, ThirdPartyDataContract>)parameterCollection["PatientThirdPartyList"];
                    ServiceDate = (DateTime?)parameterCollection["ServiceDate"];
                    Binding = parameterCollection.Item<ThirdPartySpecialConsiderationDataContract>();
                    NoteGridViewModel.SetCurrentNote(Binding == null ? null : Binding.Note);
                    if (Binding == null || Binding.Note == null)
                    {
                        NoteGridViewModel.ClearDataModel();
                    }
                    Load();
                    SearchAllVisibility = Visibility.Collapsed;
                    result = true;
                    break;
                case NavigationRequestType.Refresh:
                    break;
                case NavigationRequestType.Focus:
                    break;
            }

            return new NavigationResult(result);
        }
        /// <summary>
        /// An existing entry without a drug code saves only if NoteGridViewModel.CanSave allows it,
        /// so note detail changes re-evaluate the save command.
        /// </summary>
        public void NewNoteDetailChanged()
        {
            _saveCommand.RaiseCanExecuteChanged();
        }
    }
}
