/*
 * Drives the editor for linking one health professional, and optionally one of their
 * establishments, to a patient as a care provider, then returns the edited record. The host first
 * calls SetPatientDetailCareProviderEditorData to pass the record into Binding and then
 * PatientDetailCareProviderEditorRefresh to copy Binding into the editable properties. A
 * professional search and an establishment search each raise a selection event and a typing event,
 * and the handlers for these fill or clear the dependent fields. Establishment lists come from
 * IHealthSpecialistController, and a row for the professional's main place of work is always
 * placed first. Saving writes the state back into Binding and reports it to ParentViewModel and to
 * SaveCareProviderEvent subscribers.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using Infrastructure.DataContract;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Helper;
using Infrastructure.DataContract.Prescription;
using Infrastructure.Workflow.Client.Enum;
using Infrastructure.WPF;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.ViewModel;
using Pharmacy.Presentation.Container;
using Pharmacy.Presentation.Container.Event;
using Pharmacy.Presentation.Container.Interface.Patient;
using Pharmacy.Presentation.Context;
using Pharmacy.Presentation.Controller;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.Resources;
using Pharmacy.Presentation.ViewModel.Interface;
using Pharmacy.Presentation.ViewModelService.Converter;
using Pharmacy.Presentation.ViewModelService.Navigation;
using Pharmacy.Presentation.ViewportManager;
using Pharmacy.DataContract.Common;
using Pharmacy.DataContract.Patient;
using PatientDetailCareProviderEditorViewModelResources = Pharmacy.Presentation.ViewModel.Resources.PatientDetailCareProviderEditorViewModel;

namespace Pharmacy.Presentation.ViewModel
{
    /// <summary>
    /// The type converter lets this concrete view model stand in wherever the
    /// IPatientDetailCareProviderEditorViewModel interface is expected.
    /// </summary>
    [TypeConverter(typeof(ViewModelConverter<PatientDetailCareProviderEditorViewModel, IPatientDetailCareProviderEditorViewModel>))]
    public class PatientDetailCareProviderEditorViewModel : ContainerViewModel<PatientCareProviderDataContract>, IPatientDetailCareProviderEditorViewModel, IContextViewModel
    {
        /// <summary>
        /// Raised after a save, with Binding as the result. Having any subscriber also makes
        /// CanDoAutomaticSave true.
        /// </summary>
        public event EventHandler<CareProviderResultEventArgs> SaveCareProviderEvent;
        /// <summary>
        /// Raised on cancel, with a null result contract.
        /// </summary>
        public event EventHandler<CareProviderResultEventArgs> CancelCareProviderEvent;
        #region Local variables
        private bool _showSearchEstablishment;
        private HealthProfessionalDataContract _healthProfessional;
        private readonly Lazy<IHealthSpecialistController> _healthSpecialistControllerLazy;
        /// <summary>
        /// Set when Binding names a professional id but the professional contract itself is
        /// missing. ClearHealthProfessionalSearchViewModel then shows the "information unavailable"
        /// text instead of an empty search string.
        /// </summary>
        private bool _prescriberIsUnavailable;
        /// <summary>
        /// True while PatientDetailCareProviderEditorRefresh copies Binding into the properties, so
        /// that the DetailPrescriberEstablishmentUniqueId setter raises no change notice during
        /// that copy.
        /// </summary>
        private bool IsLoading;
        #endregion
        #region Local attributes
        public string DetailIdentificationAttribute { get; set; }
        
        #endregion

        #region Properties

        private bool _isNewOne;
        private bool _primaryPhysicianEnable;

        /// <summary>
        /// Optional owner view model. When it is set, it receives DoSave or DoCancel along with the
        /// events raised by this class.
        /// </summary>
        public IPatientDetailCareProviderViewModel ParentViewModel
        {
            get;
            set;
        }

        #region HealthProfessionalUniqueId
                /// <summary>
                /// The selected professional. While the user is typing, it can hold a placeholder
                /// whose FirstName is the typed text, so a non-null value does not by itself mean a
                /// real record. CanSaveExecute also checks HealthProfessionalUniqueId.
                /// </summary>
                public HealthProfessionalDataContract HealthProfessional
        {
            get { return _healthProfessional; }
            [NotifyWhenDirty]
            set
            {
                if (value == _healthProfessional)
                {
                    return;
                }
                _healthProfessional = value;
                RaisePropertyChanged(() => HealthProfessional);
            }
        }



        private Guid _healthProfessionalUniqueId;

        /// <summary>
        /// Setting this through the property marks the entry dirty only when an existing entry is
        /// being edited and the id differs from Binding. Search handlers write the backing field
        /// directly, which skips both the dirty flag and the change notice.
        /// </summary>
        public Guid HealthProfessionalUniqueId
        {
            get { return _healthProfessionalUniqueId; }
            set
            {
                _healthProfessionalUniqueId = value;
                // New entries have nothing to compare against, so they are never flagged dirty
                // here.
                if (!IsNewOne && Binding != null)
                {
                    if (!Binding.HealthProfessionalUniqueId.Equals(_healthProfessionalUniqueId))
                    {
                        HandleDirtyFlag(PropertySupport.ExtractPropertyName(() => HealthProfessionalUniqueId));
                    }
                }
                RaisePropertyChanged(() => HealthProfessionalUniqueId);
            }
        }
        #endregion

        #region PrimaryPhysician
        private bool _primaryPhysician;

        /// <summary>
        /// Changing this only re-evaluates the save command, and only for an existing entry whose
        /// value now differs from Binding. It never sets a dirty flag.
        /// </summary>
        public bool PrimaryPhysician
        {
            get { return _primaryPhysician; }
            set
            {
                _primaryPhysician = value;
                if (!IsNewOne && Binding != null)
                {
                    if (!Binding.PrimaryPhysician.Equals(_primaryPhysician))
                    {
                        HealthProfessionalSaveCommand.RaiseCanExecuteChanged();
                    }
                } 
                RaisePropertyChanged(() => PrimaryPhysician);
            }
        }

        /// <summary>
        /// Controls whether the primary-physician choice can be edited. It is false when the
        /// patient already has a primary physician, as set in
        /// SetPatientDetailCareProviderEditorData.
        /// </summary>
        public bool PrimaryPhysicianEnable
        {
            get { return _primaryPhysicianEnable; }
            set
            {
                if (value == _primaryPhysicianEnable)
                {
                    return;
                }
                _primaryPhysicianEnable = value;
                RaisePropertyChanged(() => PrimaryPhysicianEnable);
            }
        }
        #endregion

        /// <summary>
        /// The patient's other care providers, used only to detect duplicates. It must be set
        /// before a new entry is checked.
        /// </summary>
        public List<PatientCareProviderDataContract> CurrentCareProviders { get; set; }

        /// <summary>
        /// Check if any other Care Provider has already been selected to avoid that.
        /// </summary>
        private bool CheckIfCareProviderAlreadyExist()
        {
            // An existing entry is never treated as a duplicate of itself.
            if (!IsNewOne)
            {
                return false;
            }                          
            // The result is true when any current provider has the same professional id as this
            // editor. For example, if a provider already holds id X and X is selected again in a
            // new entry, the result is true and saving is blocked.
            return CurrentCareProviders.Select(item => new
                                                     {
                                                         item
                                                     })
                                          .Where(a => a.item.HealthProfessionalUniqueId.Equals(HealthProfessionalUniqueId))
                                          .Select(a => a.item).ToList().Any();
        }

        #region HealthProfessionalSpecialties
        private Specialty[] _healthProfessionalSpecialties;

        public Specialty[] HealthProfessionalSpecialties
        {
            get { return _healthProfessionalSpecialties; }
            set
            {
                _healthProfessionalSpecialties = value;
                RaisePropertyChanged(() => HealthProfessionalSpecialties);
                RaisePropertyChanged(() => HealthProfessionalSpecialtiesFormat);
            }
        }
        #endregion

        /// <summary>
        /// Builds display text from localized specialty names, sorted by text and joined with
        /// commas. For example, localized texts "B" and "A" give "A, B". A null array gives an
        /// empty string.
        /// </summary>
        public string HealthProfessionalSpecialtiesFormat
        {
            get
            {
                if (HealthProfessionalSpecialties == null)
                {
                    return string.Empty;
                }
                return string.Join(", ", HealthProfessionalSpecialties.Select(row => EnumHelper<Specialty>.GetLocalizedText(row)).OrderBy(row => row).ToArray());
            }
        }

        #region CanSaveExecute
        /// <summary>
        /// Saving needs a professional contract, a non-empty professional id and no duplicate. A
        /// typed-only placeholder has an empty id, so it cannot be saved.
        /// </summary>
        private bool CanSaveExecute()
        {
            bool secondParamValue = HealthProfessionalUniqueId != Guid.Empty;

            return HealthProfessional != null &&
                   secondParamValue &&
                   !IsCareProviderAlreadyExist;
        }
        #endregion

        /// <summary>
        /// True when a listener will receive the saved record through SaveCareProviderEvent.
        /// </summary>
        public bool CanDoAutomaticSave
        {
            get { return SaveCareProviderEvent != null; }
        }

        public Infrastructure.DataContract.DataContractBase PatientId
        {
            get;
            set;
        }

        public EstablishmentDataContract HealthProfessionalEstablishmentLocation
        {
            get;
            set;
        }

        #region ShowSearchEstablishment
        /// <summary>
        /// Shows or hides the establishment search panel. Every assignment re-evaluates
        /// EstablishmentSaveCommand.
        /// </summary>
        public bool ShowSearchEstablishment
        {
            get { return _showSearchEstablishment; }
            set
            {
                _showSearchEstablishment = value;
                RaisePropertyChanged(() => ShowSearchEstablishment);
                EstablishmentSaveCommand.RaiseCanExecuteChanged(); 
            }
        }
        #endregion

        /// <summary>
        /// The controller is built through the constructor's factory on first access, then reused.
        /// </summary>
        private IHealthSpecialistController HealthSpecialistController
        {
            get { return _healthSpecialistControllerLazy.Value; }
        }

        #region HealthProfesionnalNameRequired
        private bool _healthProfesionnalNameRequired;

        public bool HealthProfesionnalNameRequired
        {
            get
            {
                return _healthProfesionnalNameRequired;
            }
            set
            {
                if (_healthProfesionnalNameRequired == value)
                {
                    return;
                }
                _healthProfesionnalNameRequired = value;
                RaisePropertyChanged("HealthProfesionnalNameRequired");
            }
        }
        #endregion

        #region IsCareProviderAlreadyExist
        private bool _isCareProviderAlreadyExist;
        /// <summary>
        /// Holds the last duplicate check. Its setter also raises a change notice for
        /// "HealthProfesionnalSearchViewModel", so the error indexer is re-queried for that binding
        /// and the duplicate message appears or clears.
        /// </summary>
        public bool IsCareProviderAlreadyExist
        {
            get { return _isCareProviderAlreadyExist; }
            set
            {
                _isCareProviderAlreadyExist = value;
                RaisePropertyChanged("HealthProfesionnalSearchViewModel");
                RaisePropertyChanged("IsCareProviderAlreadyExist"); 
            }
        }
        #endregion

        public Infrastructure.DataContract.DataContractBase Patient { get; set; }

        #endregion

        #region Constructor
        /// <summary>
        /// Creates both search view models through the factory and hooks their selection and typing
        /// events. It also wraps the controller factory in a Lazy and builds the five commands, two
        /// of which have CanExecute guards.
        /// </summary>
        public PatientDetailCareProviderEditorViewModel(Func<IHealthSpecialistController> healthSpecialistFunc)
            : base(typeof(PatientDetailCareProviderEditorViewModel).Name)
        {            
            // Reading HealthProfesionnalSearchViewModel on the next lines goes through the field's
            // Value, so the field has to be assigned first.
            if (_detailPrescriberSearchViewModel == null)
            {
                _detailPrescriberSearchViewModel = GetViewModelFactory<IPrescriberSearchViewModel>();

                HealthProfesionnalSearchViewModel.SearchResultChosenEvent += OnHealthProfessionalSearchSelectionEvent;
                HealthProfesionnalSearchViewModel.SearchStringChangingEvent += OnHealthProfessionalSearchStringChangingEvent;
            }
            if (_detailPrescriberEstablishmentSearchViewModel == null)
            {
                _detailPrescriberEstablishmentSearchViewModel = GetViewModelFactory<IEstablishmentSearchViewModel>();

                EstablishmentSearchViewModel.SearchResultChosenEvent += OnEstablishmentSearchSelectionEvent;
                EstablishmentSearchViewModel.SearchStringChangingEvent += OnEstablishmentSearchStringChangingEvent;
            }

            // Deferred, so the controller factory runs only when a load, read or add actually
            // needs it.
            _healthSpecialistControllerLazy = new Lazy<IHealthSpecialistController>(healthSpecialistFunc);

            HealthProfessionalCancelCommand = new DelegateCommand(DoCancelHealthProfessionnal);
            // Save is guarded by CanSaveExecute. Code that changes its inputs calls
            // RaiseCanExecuteChanged so the button state follows.
            HealthProfessionalSaveCommand = new DelegateCommand(DoSaveHealthProfessionnal, CanSaveExecute);

            EstablishmentCancelCommand = new DelegateCommand(DoCancelEstablishment);
            // Adding the chosen establishment is guarded by CanSaveEstablishment, which needs a
            // selected establishment with a real id.
            EstablishmentSaveCommand = new DelegateCommand(DoCreateEstablishment, CanSaveEstablishment);
            EstablishmentAddCommand = new DelegateCommand(DoAddHealthEstablishment);
        }
        #endregion

        #region Subscribe

        /// <summary>
        /// Attaches the four search-event handlers. Unsubscribe removes the same four, so calls to
        /// the two methods have to be paired.
        /// </summary>
        public override void Subscribe()
        {
            base.Subscribe();

            // ReSharper disable once PossibleNullReferenceException
            HealthProfesionnalSearchViewModel.SearchResultChosenEvent += OnHealthProfessionalSearchSelectionEvent;
            // ReSharper disable once PossibleNullReferenceException
            HealthProfesionnalSearchViewModel.SearchStringChangingEvent += OnHealthProfessionalSearchStringChangingEvent;

            // ReSharper disable once PossibleNullReferenceException
            EstablishmentSearchViewModel.SearchResultChosenEvent += OnEstablishmentSearchSelectionEvent;
            // ReSharper disable once PossibleNullReferenceException
            EstablishmentSearchViewModel.SearchStringChangingEvent += OnEstablishmentSearchStringChangingEvent;
        }
        #endregion

        #region Unsubscribe
        /// <summary>
        /// Detaches exactly the handlers that Subscribe attached.
        /// </summary>
        public override void Unsubscribe()
        {
            base.Unsubscribe();

            // ReSharper disable once PossibleNullReferenceException
            HealthProfesionnalSearchViewModel.SearchResultChosenEvent -= OnHealthProfessionalSearchSelectionEvent;
            // ReSharper disable once PossibleNullReferenceException
            HealthProfesionnalSearchViewModel.SearchStringChangingEvent -= OnHealthProfessionalSearchStringChangingEvent;

            // ReSharper disable once PossibleNullReferenceException
            EstablishmentSearchViewModel.SearchResultChosenEvent -= OnEstablishmentSearchSelectionEvent;
            // ReSharper disable once PossibleNullReferenceException
            EstablishmentSearchViewModel.SearchStringChangingEvent -= OnEstablishmentSearchStringChangingEvent; 
        }
        #endregion 

        #region ProcessOnEstablishmentSearchStringChangingEvent
        /// <summary>
        /// Process to remove the new establishment if the user modify the content of the
        /// search. This forced the user to hit save again to complete the task. Saving an establishment
        /// must be a deliberate action.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnEstablishmentSearchStringChangingEvent(Object sender, SearchStringChangedEventArgs e)
        {
            // With the pending establishment cleared, CanSaveEstablishment returns false until a
            // new search result is chosen.
            NewHealthProfessionalEstablishmentLocation = null;
            (EstablishmentSaveCommand as DelegateCommand).RaiseCanExecuteChanged();
        }
        #endregion

        #region CanSaveEstablishment
        /// <summary>
        /// An establishment can be saved only when one with a real GUID has been selected from the search.
        /// </summary>
        private bool CanSaveEstablishment()
        {
            // Returns false when nothing is chosen or when the chosen establishment has Guid.Empty
            // as its id.
            return NewHealthProfessionalEstablishmentLocation != null && NewHealthProfessionalEstablishmentLocation.UniqueId != Guid.Empty;
        }
        #endregion

        #region HealthProfesionnalSearchViewModel
        private readonly Lazy<IPrescriberSearchViewModel> _detailPrescriberSearchViewModel;
        /// <summary>
        /// Exposes the lazily created professional search. Its first access happens in the
        /// constructor.
        /// </summary>
        public IPrescriberSearchViewModel HealthProfesionnalSearchViewModel
        {
            get { return _detailPrescriberSearchViewModel.Value; }
        }
        #endregion

        #region EstablishmentSearchViewModel
        private readonly Lazy<IEstablishmentSearchViewModel> _detailPrescriberEstablishmentSearchViewModel;
        public IEstablishmentSearchViewModel EstablishmentSearchViewModel
        {
            get { return _detailPrescriberEstablishmentSearchViewModel.Value; }
        }
        #endregion

        /// <summary>
        /// Specialty names are localized, so their formatted text is re-announced when the culture
        /// changes.
        /// </summary>
        public override void OnLanguageChange(CultureInfo culture)
        {
            base.OnLanguageChange(culture);
            RaisePropertyChanged(() => HealthProfessionalSpecialtiesFormat);
        }

        #region PatientDetailCareProviderEditorViewModel
        /// <summary>
        /// Loads the editing context. A null nullable argument keeps the previous value. For
        /// example, passing physicianExists = true disables PrimaryPhysicianEnable, while null
        /// leaves it unchanged. Binding is replaced on every call, and
        /// PatientDetailCareProviderEditorRefresh reads it afterwards.
        /// </summary>
        public void SetPatientDetailCareProviderEditorData(bool? isNewOne, bool? physicianExists, List<PatientCareProviderDataContract> currentCareProviders,
                                                           PatientCareProviderDataContract editedProvider) 
        {
            // Active and Loading bracket the reload, and the dirty flags are cleared before the
            // new record is assigned.
            Active = false;
            Loading = true;
            ClearDirtyFlags();
            
            if (isNewOne != null)
            {
                IsNewOne = isNewOne.Value;
            }

            if (physicianExists != null)
            {
                // The choice is inverted: an existing primary physician disables the flag for this
                // entry.
                PrimaryPhysicianEnable = !physicianExists.Value;
            }

            if (currentCareProviders != null)
            {
                CurrentCareProviders = currentCareProviders;
            }

            // Binding is the record being edited. A save writes back into this same instance.
            Binding = editedProvider;

            Active = true;
            Loading = false;
        }

        /// <summary>
        /// Copies Binding into the editable properties and rebuilds the establishment list, the
        /// search text and the duplicate state. The duplicate check and the save-command refresh
        /// run even when Binding is null.
        /// </summary>
        public void PatientDetailCareProviderEditorRefresh()
        {
            if (Binding != null)
            {
                // Suppresses the establishment-id notices while the values are copied. It is reset
                // at the end of the method.
                IsLoading = true;
                HealthProfessional = Binding.HealthProfessional;
                // The value equals Binding's, so an existing entry is not marked dirty by this
                // copy.
                HealthProfessionalUniqueId = Binding.HealthProfessionalUniqueId;
                PrimaryPhysician = Binding.PrimaryPhysician;
                PatientId = Binding.PatientId;
                Patient = Binding.Patient;
                HealthProfessionalSpecialties = Binding.HealthProfessional != null && Binding.HealthProfessional.Specialties != null ? Binding.HealthProfessional.Specialties.ToArray() : null;

                // Establishments are read from the controller only when a professional is present,
                // since the query needs its id.
                if (HealthProfessional != null)
                {
                    LoadEstablishmentListController(HealthProfessional);
                    // The controller load resets the selection to Guid.Empty, so the stored
                    // establishment id is applied after it and then used to fill phone and fax.
                    DetailPrescriberEstablishmentUniqueId = Binding.EstablishmentUniqueId;
                    SelectedHealthProfessionalEstablishment(DetailPrescriberEstablishmentSelectedValue);
                }

                // Refreshes the search text and professional fields, then rebuilds the list and
                // selects the stored establishment.
                LoadHealthProfessional(HealthProfesionnalSearchViewModel);

                if (IsNewOne)
                {
                    HealthProfessionalNameRequiredMandatory();
                }

                // Search mode is on for new entries and off when an existing one is edited.
                HealthProfessionalSearch = IsNewOne;

            }
            RaisePropertyChanged(() => IsNewOne);

            // Turns off workflow-context sensitivity on the professional search for this editor.
            HealthProfesionnalSearchViewModel.IsWorkflowContextSensitive = false;

            // Re-evaluated after every reload, because IsNewOne and CurrentCareProviders may have
            // changed.
            IsCareProviderAlreadyExist = CheckIfCareProviderAlreadyExist();
            HealthProfessionalSaveCommand.RaiseCanExecuteChanged();

            IsLoading = false;
        }
        #endregion

        #region HealthProfessionnalSearch
        private bool _healthProfessionalSearch = true;
        /// <summary>
        /// The setter ignores assignments that do not change the value, so no change notice is
        /// raised for them.
        /// </summary>
        public bool HealthProfessionalSearch
        {
            get { return _healthProfessionalSearch; }
            [NotifyWhenDirty]
            set
            {
                if (value == _healthProfessionalSearch)
                {
                    return;
                }
                _healthProfessionalSearch = value;
                RaisePropertyChanged(() => HealthProfessionalSearch);
            }
        }
        #endregion

        #region IsHealthProfessionalSearchEnabled
        private bool _isHealthProfessionalSearchEnabled = true;
        public bool IsHealthProfessionalSearchEnabled
        {
            get { return _isHealthProfessionalSearchEnabled; }
            set
            {
                if (_isHealthProfessionalSearchEnabled == value)
                {
                    return;
                }
                _isHealthProfessionalSearchEnabled = value;
                RaiseIsHealthProfessionalSearchEnabled();
            }
        }

        private void RaiseIsHealthProfessionalSearchEnabled()
        {
            RaisePropertyChanged("IsHealthProfessionalSearchEnabled");
        }
        #endregion


        #region HealthProfesionnalLicence
        private string _healthProfesionnalLicence;

        public string HealthProfesionnalLicence
        {
            get
            {
                return _healthProfesionnalLicence;
            }
            set
            {
                if (value == _healthProfesionnalLicence)
                {
                    return;
                }
                _healthProfesionnalLicence = value;
                RaisePropertyChanged(() => HealthProfesionnalLicence);
            }
        }
        #endregion

        #region HealthProfesionnalType
        private string _healthProfesionnalType;

        public string HealthProfesionnalType
        {
            get
            {
                return _healthProfesionnalType;
            }
            set
            {
                if (value == _healthProfesionnalType)
                {
                    return;
                }
                _healthProfesionnalType = value;
                RaisePropertyChanged(() => HealthProfesionnalType);
            }
        }
        #endregion

        #region HealthProfesionnalPhone
        private string _healthProfesionnalPhone;

        public string HealthProfesionnalPhone
        {
            get
            {
                return _healthProfesionnalPhone;
            }
            set
            {
                if (value == _healthProfesionnalPhone)
                {
                    return;
                }
                _healthProfesionnalPhone = value;
                RaisePropertyChanged(() => HealthProfesionnalPhone);
            }
        }
        #endregion

        #region HealthProfesionnalFax
        private string _healthProfesionnalFax;

        public string HealthProfesionnalFax
        {
            get
            {
                return _healthProfesionnalFax;
            }
            set
            {
                if (value == _healthProfesionnalFax)
                {
                    return;
                }
                _healthProfesionnalFax = value;
                RaisePropertyChanged(() => HealthProfesionnalFax);
            }
        }
        #endregion

        #region IsDetailPrescriberEnabled
        private bool _isdetailPrescriberEnabled = true;

        /// <summary>
        /// Master enable flag. The establishment-related Is…Enabled getters return false whenever
        /// this flag is false, whatever their own backing value is.
        /// </summary>
        public bool IsHealthProfessionalEnabled
        {
            get { return _isdetailPrescriberEnabled; }
            set
            {
                if (_isdetailPrescriberEnabled == value)
                {
                    return;
                }

                _isdetailPrescriberEnabled = value;
                RaiseIsDetailPrescriberEnabled();
            }
        }

        /// <summary>
        /// Re-announces the flags that depend on the master flag, so the view re-reads their
        /// combined values.
        /// </summary>
        private void RaiseIsDetailPrescriberEnabled()
        {
            RaisePropertyChanged("IsHealthProfessionalEnabled");

            RaiseIsHealthProfessionalSearchEnabled();
            RaiseIsDetailPrescriberEstablishmentListInfoItemsEnabled();
            RaiseIsDetailPrescriberEstablishmentSelectedValueEnabled();
        }
        #endregion  

        #region DetailPrescriberShowPrescriberSearchEstablishment
        private bool _detailPrescriberShowPrescriberSearchEstablishment;

        public bool DetailPrescriberShowPrescriberSearchEstablishment
        {
            get { return _detailPrescriberShowPrescriberSearchEstablishment; }
            set
            {
                if (value == _detailPrescriberShowPrescriberSearchEstablishment)
                {
                    return;
                }
                _detailPrescriberShowPrescriberSearchEstablishment = value;
                RaisePropertyChanged(() => DetailPrescriberShowPrescriberSearchEstablishment);
            }
        }
        #endregion

        #region DetailPrescriberEstablishmentListInfoItemsEnabled
        private bool _isdetailPrescriberEstablishmentListInfoItemsEnabled = true;

        /// <summary>
        /// Combines its own value with the master flag. For example, own = true and master = false
        /// gives false.
        /// </summary>
        public bool IsDetailPrescriberEstablishmentListInfoItemsEnabled
        {
            get { return _isdetailPrescriberEstablishmentListInfoItemsEnabled && IsHealthProfessionalEnabled; }
            set
            {
                if (_isdetailPrescriberEstablishmentListInfoItemsEnabled == value)
                {
                    return;
                }

                _isdetailPrescriberEstablishmentListInfoItemsEnabled = value;
                RaiseIsDetailPrescriberEstablishmentListInfoItemsEnabled();
            }
        }

        private void RaiseIsDetailPrescriberEstablishmentListInfoItemsEnabled()
        {
            RaisePropertyChanged("IsDetailPrescriberEstablishmentListInfoItemsEnabled");
        }
        #endregion

        #region DetailPrescriberEstablishmentListInfoItems
        private ObservableConcurrentCollection<PrescriberEstablishmentListInfo> _detailPrescriberEstablishmentListInfoItems;

        public ObservableConcurrentCollection<PrescriberEstablishmentListInfo> DetailPrescriberEstablishmentListInfoItems
        {
            get { return _detailPrescriberEstablishmentListInfoItems; }
            [NotifyWhenDirty]
            set
            {
                if (value == _detailPrescriberEstablishmentListInfoItems)
                {
                    return;
                }
                _detailPrescriberEstablishmentListInfoItems = value;
                RaisePropertyChanged(() => DetailPrescriberEstablishmentListInfoItems);
            }
        }
        #endregion

        #region IsDetailPrescriberEstablishmentSelectedValueEnabled
        private bool _isdetailPrescriberEstablishmentSelectedValueEnabled = true;

        public bool IsDetailPrescriberEstablishmentSelectedValueEnabled
        {
            get { return _isdetailPrescriberEstablishmentSelectedValueEnabled && IsHealthProfessionalEnabled; }
            set
            {
                if (_isdetailPrescriberEstablishmentSelectedValueEnabled == value)
                {
                    return;
                }

                _isdetailPrescriberEstablishmentSelectedValueEnabled = value;
                RaiseIsDetailPrescriberEstablishmentSelectedValueEnabled();
            }
        }

        private void RaiseIsDetailPrescriberEstablishmentSelectedValueEnabled()
        {
            RaisePropertyChanged("IsDetailPrescriberEstablishmentSelectedValueEnabled");
        }
        #endregion

        #region DetailPrescriberEstablishmentSelectedValue
        private Guid? _detailPrescriberEstablishmentSelectedValue;

        /// <summary>
        /// The establishment chosen in the list, with Guid.Empty standing for the
        /// main-place-of-work row. The changing hook runs before the field is stored and also
        /// updates DetailPrescriberEstablishmentUniqueId.
        /// </summary>
        public Guid? DetailPrescriberEstablishmentSelectedValue
        {
            get { return _detailPrescriberEstablishmentSelectedValue; }
            [NotifyWhenDirty]
            set
            {
                if (Equals(value, _detailPrescriberEstablishmentSelectedValue))
                {
                    return;
                }
                // Runs while the field still holds the old value, so any lookup the hook makes
                // through this property sees the previous selection.
                DetailPrescriberEstablishmentSelectedValueChanging(_detailPrescriberEstablishmentSelectedValue, ref value);
                _detailPrescriberEstablishmentSelectedValue = value;
                RaisePropertyChanged(() => DetailPrescriberEstablishmentSelectedValue);
            }
        }
        #endregion

        #region DetailPrescriberPrescriberAdditionalInfo
        private string _detailPrescriberPrescriberAdditionalInfo;

        public string DetailPrescriberPrescriberAdditionalInfo
        {
            get
            {
                return _detailPrescriberPrescriberAdditionalInfo;
            }
            set
            {
                if (value == _detailPrescriberPrescriberAdditionalInfo)
                {
                    return;
                }
                _detailPrescriberPrescriberAdditionalInfo = value;
                RaisePropertyChanged(() => DetailPrescriberPrescriberAdditionalInfo);
            }
        }
        #endregion

        #region IsNewPatient
        public bool IsNewOne
        {
            get
            {
                return _isNewOne;
            }
            set
            {
                if (value == _isNewOne)
                {
                    return;
                }
                _isNewOne = value;
                RaisePropertyChanged(() => IsNewOne);
            }
        }
        #endregion

        #region DetailPrescriberEstablishmentUniqueIdEnabled
        private bool _isDetailPrescriberEstablishmentUniqueIdEnabled = true;

        public bool IsDetailPrescriberEstablishmentUniqueIdEnabled
        {
            get { return _isDetailPrescriberEstablishmentUniqueIdEnabled && IsHealthProfessionalEnabled; }
            set
            {
                if (_isDetailPrescriberEstablishmentUniqueIdEnabled == value)
                {
                    return;
                }

                _isDetailPrescriberEstablishmentUniqueIdEnabled = value;
                RaiseIsDetailPrescriberEstablishmentUniqueIdEnabled();
            }
        }

        private void RaiseIsDetailPrescriberEstablishmentUniqueIdEnabled()
        {
            RaisePropertyChanged("IsDetailPrescriberEstablishmentUniqueIdEnabled");
        }
        #endregion

        #region DetailPrescriberEstablishmentUniqueId
        private Guid? _detailPrescriberEstablishmentUniqueId;

        /// <summary>
        /// The establishment id that is saved into Binding. Its setter fills phone and fax from the
        /// current selection and always re-evaluates EstablishmentSaveCommand.
        /// </summary>
        public Guid? DetailPrescriberEstablishmentUniqueId
        {
            get { return _detailPrescriberEstablishmentUniqueId; }
            [NotifyWhenDirty]
            set
            {
                if (Equals(value, _detailPrescriberEstablishmentUniqueId))
                {
                    return;
                }
                // Refreshes phone and fax using the current list selection, not the incoming id.
                DetailPrescriberEstablishmentUniqueIdChanging(_detailPrescriberEstablishmentUniqueId, ref value);
                _detailPrescriberEstablishmentUniqueId = value;
                // Outside loading, and only for an existing entry, a change notice is raised here
                // just when exactly one of Binding's id and the new id is null. For example,
                // Binding null and new X raises it, while Binding X and new Y does not.
                if (!IsLoading)
                {
                    if (!IsNewOne && Binding != null)
                    {
                        if (!(!Binding.EstablishmentUniqueId.HasValue || _detailPrescriberEstablishmentUniqueId.HasValue))
                        {
                            RaisePropertyChanged(() => DetailPrescriberEstablishmentUniqueId);
                        }
                        else if (!(Binding.EstablishmentUniqueId.HasValue || !_detailPrescriberEstablishmentUniqueId.HasValue))
                        {
                            RaisePropertyChanged(() => DetailPrescriberEstablishmentUniqueId);
                        }
                    }
                }
                // Re-evaluated on every real change, including during loading.
                EstablishmentSaveCommand.RaiseCanExecuteChanged();
            }
        }
        #endregion
        #region Establishment

        #region NewHealthProfessionalEstablishmentLocation
        /// <summary>
        /// Establishment chosen in the establishment search and waiting to be added to the health professional.
        /// </summary>
        public EstablishmentDataContract NewHealthProfessionalEstablishmentLocation { get; set; }
        #endregion

        #region HealthProfessionalEstablishments
        private HealthProfessionalEstablishmentDataContract[] _healthProfessionalEstablishments;

        /// <summary>
        /// Backs the establishment list. By the time it is assigned from the loaders, the first row
        /// is the main place of work, with Guid.Empty as its row id.
        /// </summary>
        public HealthProfessionalEstablishmentDataContract[] HealthProfessionalEstablishments
        {
            get { return _healthProfessionalEstablishments; }
            [NotifyWhenDirty]
            set
            {
                if (value == _healthProfessionalEstablishments)
                {
                    return;
                }
                _healthProfessionalEstablishments = value;
                RaisePropertyChanged(() => HealthProfessionalEstablishments);
            }
        }
        #endregion
        #endregion

        #region UpdateProperty
        /// <summary>
        /// Lets callers raise a change notice for any property by name.
        /// </summary>
        public void UpdateProperty(string property)
        {
            RaisePropertyChanged(property);
        }
        #endregion

        #region EstablishmentCommands
        public DelegateCommand EstablishmentAddCommand
        {
            get;
            private set;
        }

        public DelegateCommand EstablishmentSaveCommand
        {
            get;
            private set;
        }

        public DelegateCommand EstablishmentCancelCommand
        {
            get;
            private set;
        }
        #endregion

        #region DoAddHealthEstablishment
        /// <summary>
        /// Only opens the search panel. Adding happens through EstablishmentSaveCommand.
        /// </summary>
        private void DoAddHealthEstablishment()
        {
            ShowSearchEstablishment = true;
        }
        #endregion

        #region DoCreateEstablishment
        /// <summary>
        /// Process the adding of the chosen establishment to the health professional.
        /// </summary>
        private void DoCreateEstablishment()
        {
            // Hides the panel and re-evaluates the add command first, whatever the outcome of the
            // add.
            ShowSearchEstablishment = false;
            if (NewHealthProfessionalEstablishmentLocation != null)
            {
                List<HealthProfessionalEstablishmentDataContract> establishments = new List<HealthProfessionalEstablishmentDataContract>();
                // Works on a copy, so the array is replaced rather than modified in place.
                if (HealthProfessionalEstablishments != null)
                {
                    establishments = HealthProfessionalEstablishments.ToList();
                }

                // The controller is called only when this establishment is not yet linked to the
                // current professional and a real professional id exists. With an empty id nothing
                // is added, but the search is still cleared below.
                if (establishments.FirstOrDefault(item => item.Establishment != null
                                                          && item.Establishment.UniqueId == NewHealthProfessionalEstablishmentLocation.UniqueId
                                                          && item.HealthProfessionalUniqueId == HealthProfessionalUniqueId) == null
                    && HealthProfessionalUniqueId != Guid.Empty)
                {
                    // Creates the link through the controller. The returned contract supplies the
                    // establishment id used for selection below.
                    var newPrescriberEstablishment = HealthSpecialistController.AddNewEstablishment(HealthProfessionalUniqueId, NewHealthProfessionalEstablishmentLocation);

                    // The establishment wasn't already added
                    if (establishments.All(item => item.Establishment.UniqueId != newPrescriberEstablishment.Establishment.UniqueId))
                    {
                        // Appends the new link, then rebuilds the display list from the full
                        // array, main place of work included.
                        establishments.Add(newPrescriberEstablishment);

                        HealthProfessionalEstablishments = establishments.ToArray();

                        if (HealthProfessionalEstablishments != null)
                        {
                            AssignEstablishmentListInfoCollection(HealthProfessionalEstablishments.ToList().Select(item => item.Establishment));
                        }
                    }

                    // Selects the new establishment. The setter refreshes phone and fax from the
                    // selection.
                    DetailPrescriberEstablishmentUniqueId = newPrescriberEstablishment.Establishment.UniqueId;
                    HealthProfessionalEstablishmentLocation = NewHealthProfessionalEstablishmentLocation;
                    // The list already holds the row with a Guid.Empty row id, so this only
                    // rebuilds the display list and re-applies the selection.
                    LoadEstablishmentList();

                    SelectedHealthProfessionalEstablishment(DetailPrescriberEstablishmentSelectedValue);
                }
            }

            EstablishmentSearchViewModel.SearchString = string.Empty;
            // Remove the possibility to use the establishment once and to forbid a careless usage.
            NewHealthProfessionalEstablishmentLocation = null;
        }
        #endregion

        #region DoCancelEstablishment
        /// <summary>
        /// Drops the pending choice and closes the panel without contacting the controller.
        /// </summary>
        private void DoCancelEstablishment()
        {
            EstablishmentSearchViewModel.SearchString = string.Empty;
            NewHealthProfessionalEstablishmentLocation = null;
            ShowSearchEstablishment = false;
        }
        #endregion

        #region HealthProfessionalSaveCommand
        public DelegateCommand HealthProfessionalSaveCommand
        {
            get;
            private set;
        }

        /// <summary>
        /// Writes the editor state into Binding, then notifies ParentViewModel and
        /// SaveCareProviderEvent in that order, and finally clears the dirty flags. It runs through
        /// HealthProfessionalSaveCommand, whose guard makes sure HealthProfessional is not null.
        /// </summary>
        private void DoSaveHealthProfessionnal()
        {
            ShowSearchEstablishment = false;
            // The establishment id can be null, meaning no specific establishment is linked.
            Binding.EstablishmentUniqueId = DetailPrescriberEstablishmentUniqueId;
            Binding.Establishment = HealthProfessionalEstablishmentLocation;
            Binding.HealthProfessional = HealthProfessional;
            Binding.HealthProfessionalUniqueId = HealthProfessionalUniqueId;
            Binding.PrimaryPhysician = PrimaryPhysician;
            Binding.Patient = Patient;

            // Copies the specialties onto the professional contract held by Binding. A null array
            // becomes a null list.
            Binding.HealthProfessional.Specialties = HealthProfessionalSpecialties != null ? HealthProfessionalSpecialties.ToList() : null;
            RaisePropertyChanged(() => HealthProfessionalSpecialties);

            // The parent receives a Save result that carries IsNewOne, so it can tell whether to
            // add the record or update it.
            if (ParentViewModel != null)
            {
                ParentViewModel.DoSave(new ModalResult<PatientCareProviderDataContract>(ModalResult<PatientCareProviderDataContract>.Button.Save, IsNewOne, Binding));
            }
            
            if (SaveCareProviderEvent != null)
            {
                SaveCareProviderEvent(this, new CareProviderResultEventArgs
                    {
                        NewCareProviderDataContract = Binding
                    });
            }
            // Cleared last, so the notifications above still see the entry as changed.
            ClearDirtyFlags();
        }
        #endregion

        #region HealthProfessionalCancelCommand
        public DelegateCommand HealthProfessionalCancelCommand
        {
            get;
            private set;
        }

        /// <summary>
        /// Tells the parent and the cancel listeners, without writing back into Binding, then
        /// clears the dirty flags.
        /// </summary>
        private void DoCancelHealthProfessionnal()
        {
            if (ParentViewModel != null)
            {
                ParentViewModel.DoCancel(null);
            }
            if (CancelCareProviderEvent != null)
            {
                CancelCareProviderEvent(this, new CareProviderResultEventArgs
                   {
                       NewCareProviderDataContract = null
                   });
            }
            ClearDirtyFlags();
        }
        #endregion

        #region HandleDirtyFlag
        /// <summary>
        /// Every dirty-flag change also re-evaluates the save button.
        /// </summary>
        public override void HandleDirtyFlag(string propertyName)
        {
            base.HandleDirtyFlag(propertyName);
            HealthProfessionalSaveCommand.RaiseCanExecuteChanged();
        }
        #endregion

        #region HealthProfessionalNameRequiredMandatory
        /// <summary>
        /// To ensure the name is always seen as required when
        /// this becomes the current search criteria.
        /// </summary>
        public void HealthProfessionalNameRequiredMandatory()
        {
            HealthProfesionnalNameRequired = true;
        }
        #endregion

        #region DetailPrescriberEstablishmentUniqueIdChanging
        /// <summary>
        /// Ignores both arguments and refreshes phone and fax from the current list selection.
        /// </summary>
        private void DetailPrescriberEstablishmentUniqueIdChanging(Guid? oldValue, ref Guid? newValue)
        {
            SelectedHealthProfessionalEstablishment(DetailPrescriberEstablishmentSelectedValue);
        }
        #endregion

        #region DetailPrescriberEstablishmentSelectedValueChanging
        /// <summary>
        /// Maps a list selection to the saved id. A null selection leaves the saved id unchanged.
        /// Guid.Empty, the main-place-of-work row, becomes null. Any other id is copied. For
        /// example, choosing row X sets the id to X and shows X's phone and fax.
        /// </summary>
        private void DetailPrescriberEstablishmentSelectedValueChanging(Guid? oldValue, ref Guid? newValue)
        {
            if (!newValue.HasValue)
            {
                return;
            }
                      

            // This assignment goes through the id setter, which runs its own changing hook first.
            DetailPrescriberEstablishmentUniqueId = newValue == Guid.Empty ? null : newValue;
            // Runs after the id hook, so the phone and fax of the incoming selection take effect
            // last.
            SelectedHealthProfessionalEstablishment(newValue);
        }
        #endregion

        #region DetailPrescriberOnLanguageChange
        /// <summary>
        /// Refreshes the professional type text from its localized description for the current
        /// culture, or empties it when there is no description.
        /// </summary>
        public void DetailPrescriberOnLanguageChange(CultureInfo culture)
        {
            if (HealthProfessional != null)
            {
                HealthProfesionnalType = HealthProfessional.ProfessionalType != null && HealthProfessional.ProfessionalType.Description != null
                                             ? HealthProfessional.ProfessionalType.Description.Current
                                             : string.Empty;
            }
        }
        #endregion

        #region UpdatePrescriberSearchViewModelPrescriberName
        /// <summary>
        /// Pushes the professional's display name into the given search view model. An empty name
        /// marks the name as required and clears the search and the dependent fields.
        /// </summary>
        public void UpdatePrescriberSearchViewModelPrescriberName(IPrescriberSearchViewModel viewModel, string prescriberName, Guid? prescriberUniqueId = null)
        {
            // Only the exact empty string takes this path; null goes on to SetSearchStringValue.
            if (prescriberName == string.Empty)
            {
                HealthProfessionalNameRequiredMandatory();
                ClearHealthProfessionalSearchViewModel(viewModel);
                return;
            }
            // Tells the search whether the view is in update state, and passes the optional
            // professional id with the name.
            viewModel.SetSearchStringValue(prescriberName, ViewState == ViewState.Update, false, prescriberUniqueId);
        }
        #endregion

        #region SelectedPrescriberEstablishment
        /// <summary>
        /// Shows the phone and fax of the establishment whose id matches the given value, with null
        /// treated as Guid.Empty. With no list loaded, both are blanked. With no match, the current
        /// values stay.
        /// </summary>
        private void SelectedHealthProfessionalEstablishment(Guid? value)
        {
            if (DetailPrescriberEstablishmentListInfoItems == null)
            {
                HealthProfesionnalPhone = string.Empty;
                HealthProfesionnalFax = string.Empty;
                return;
            }
            // Matches on the establishment's own UniqueId, not the row id, and reads
            // HealthProfessionalEstablishments.
            var selected = value.HasValue ? value.Value : Guid.Empty;
            var first = (from est
                             in HealthProfessionalEstablishments
                         where est.Establishment.UniqueId == selected
                         select est).Select(item => item).FirstOrDefault();
            // On a match, the establishment's name goes into the establishment search, and the
            // establishment becomes the location that a save stores in Binding.
            if (first != null)
            {
                HealthProfesionnalPhone = first.Establishment.PhoneNumber;
                HealthProfesionnalFax = first.Establishment.FaxNumber;
                EstablishmentSearchViewModel.SetSearchStringValue(first.Establishment.Name);
                HealthProfessionalEstablishmentLocation = first.Establishment;
            }
        }
        #endregion

        #region LoadPrescriberList
        /// <summary>
        /// With a professional present, fills the fields and rebuilds the list. Otherwise it clears
        /// the professional search and the dependent fields.
        /// </summary>
        private void LoadHealthProfessional(IPrescriberSearchViewModel viewModel)
        {
            // We have a Prescriber
            if (HealthProfessional != null)
            {
                RefreshCurrentHealthProfessional(viewModel);
                LoadEstablishmentList();
            }
            else // Clear the list
            {
                ClearHealthProfessionalSearchViewModel(HealthProfesionnalSearchViewModel);
            }
        }
        #endregion

        #region OnPrescriberSearchSelectionEvent
        /// <summary>
        /// Handles a chosen professional search result. It loads specialties, the professional and
        /// that professional's establishments, fills the fields and re-checks duplicates. Results
        /// that are empty or not professionals are ignored.
        /// </summary>
        public void OnHealthProfessionalSearchSelectionEvent(object sender, SearchResultChosenEventArgs e)
        {
            if (e.Choice == null || e.Choice.Value == null)
            {
                return;
            }

            // The cast uses as, so a result of another type becomes null and is ignored.
            HealthProfessionalDataContract healthProfessional = e.Choice.Value as HealthProfessionalDataContract;

            if (healthProfessional == null)
            {
                return;
            }

            // Missing specialties become an empty array, so the formatted text is empty rather
            // than stale.
            if (healthProfessional.Specialties != null)
            {
                HealthProfessionalSpecialties = healthProfessional.Specialties.ToArray();
            }
            else
            {
                HealthProfessionalSpecialties = new Specialty[0];
            }

            // Assigned before the establishment load, because the main-place-of-work row is built
            // from HealthProfessional.
            HealthProfessional = healthProfessional;
            LoadEstablishmentListController(healthProfessional);

            // Sets the backing professional id from the result. Together with the duplicate check
            // below, this decides whether saving is enabled.
            RefreshCurrentHealthProfessional(sender as IPrescriberSearchViewModel);

            // Re-checked here because the selected professional id has just changed.
            IsCareProviderAlreadyExist = CheckIfCareProviderAlreadyExist();
            HealthProfessionalSaveCommand.RaiseCanExecuteChanged();
        }
        #endregion

        #region OnPrescriberSearchStringChangingEvent
        /// <summary>
        /// Runs as the user types in the professional search. It drops the previous professional
        /// and establishments, keeps the typed text as a placeholder name, resets the id so save is
        /// disabled, and re-checks duplicates.
        /// </summary>
        public void OnHealthProfessionalSearchStringChangingEvent(object sender, SearchStringChangedEventArgs e)
        {
            var viewModel = sender as IPrescriberSearchViewModel;
            ClearHealthProfessionalSearchViewModel(viewModel);
            ClearHealthProfessionalEstablishment();

            // The placeholder has no id, so CanSaveExecute stays false until a real search result
            // is chosen.
            HealthProfessional = new HealthProfessionalDataContract()
                {
                    FirstName = e.NewValue,
                    LastName = string.Empty
                };

            // Written to the field directly, so no dirty flag and no change notice are raised.
            _healthProfessionalUniqueId = Guid.Empty;
            // Typing that clears the text to the empty string marks the name as required and
            // clears the dependent fields.
            UpdatePrescriberSearchViewModelPrescriberName(viewModel, e.NewValue);

            // If the choice made was an old search and the fields were manually changed, then...
            if (_healthProfessionalUniqueId != Guid.Empty)
            {
                // The id was reset just above, so this only runs if the previous call set it
                // again. It then permits the dirty flag when the id differs from Binding's.
                if (_healthProfessionalUniqueId != Binding.HealthProfessionalUniqueId)
                {
                    // ReSharper disable once PossibleNullReferenceException
                    e.CanSetDirtyFlag = true;
                }
            }
            // Re-evaluated after the id reset, so a duplicate warning from an earlier selection is
            // recomputed.
            IsCareProviderAlreadyExist = CheckIfCareProviderAlreadyExist();
            HealthProfessionalSaveCommand.RaiseCanExecuteChanged();
        }
        #endregion

        #region RefreshCurrentPrescriber
        /// <summary>
        /// Copies the current professional into the display fields and the search string inside a
        /// PropertyContext scope. With no professional, the search is cleared.
        /// </summary>
        public void RefreshCurrentHealthProfessional(IPrescriberSearchViewModel viewModel)
        {
            using (new PropertyContext(this, ContextViewModelEvent.All))
            {
                // With no professional but a known id, the search shows the "information
                // unavailable" text. With no id, it is left empty.
                if (HealthProfessional == null)
                {
                    // Must be set before the call below, because
                    // ClearHealthProfessionalSearchViewModel reads this flag to choose the text.
                    _prescriberIsUnavailable = HealthProfessionalUniqueId != Guid.Empty;
                    UpdatePrescriberSearchViewModelPrescriberName(viewModel, string.Empty);
                    return;
                }
                _prescriberIsUnavailable = false;

                HealthProfessionalDataContract healthProfessional = HealthProfessional;
                // The formatted name is passed with the professional's id so the search can show
                // it as a chosen entry.
                UpdatePrescriberSearchViewModelPrescriberName(viewModel, PrescriptionFormatter.GetStringFormattedPrescriberName(healthProfessional), healthProfessional.UniqueId);
                HealthProfesionnalLicence = healthProfessional.ProfessionalLicense;
                HealthProfesionnalType = healthProfessional.ProfessionalType != null && healthProfessional.ProfessionalType.Description != null
                                             ? healthProfessional.ProfessionalType.Description.Current
                                             : string.Empty;
                // Written directly, so no dirty flag is raised. The next line reads the updated
                // value through the property.
                _healthProfessionalUniqueId = healthProfessional.UniqueId;
                DetailPrescriberShowPrescriberSearchEstablishment = HealthProfessionalUniqueId != Guid.Empty;
                DetailPrescriberPrescriberAdditionalInfo = healthProfessional.HealthProfessionalPersonalized != null 
                                                               ? healthProfessional.HealthProfessionalPersonalized.AdditionalInfo : string.Empty;
                // Re-announces the selected establishment, so the view re-reads it for the
                // refreshed professional.
                RaisePropertyChanged(() => DetailPrescriberEstablishmentSelectedValue);
            }
        }
        #endregion

        #region LoadEstablishmentListController
        /// <summary>
        /// Reloads the professional's establishments from the controller, sorted by name, with the
        /// main place of work first. It then resets the selection to the main-place-of-work row.
        /// For example, a result of B then A becomes main, A, B.
        /// </summary>
        internal void LoadEstablishmentListController(HealthProfessionalDataContract healthProfessional)
        {
            if (DetailPrescriberEstablishmentListInfoItems != null)
            {
                // The existing collection is emptied in place before a new one is built and
                // assigned.
                DetailPrescriberEstablishmentListInfoItems.Clear();
            }

            // Empties the establishment array only when one exists; a null array stays null.
            ClearHealthProfessionalEstablishment();
            // The professional id is the query key, and rows are sorted by establishment name.
            List<HealthProfessionalEstablishmentDataContract> establishments =
                    HealthSpecialistController.ReadAllAssociatedEstablishment(healthProfessional.UniqueId).OrderBy(item => item.Establishment.Name).ToList();

            LoadEstablishmentListInfoCollection(establishments);
            // Guid.Empty stands for the main-place-of-work row. Through the changing hook, it also
            // clears the saved establishment id.
            DetailPrescriberEstablishmentSelectedValue = Guid.Empty;
        }
        #endregion

        #region LoadEstablishmentList
        /// <summary>
        /// Rebuilds the display list from the current array and then re-applies the saved
        /// establishment id as the selection. A null id selects the main-place-of-work row.
        /// </summary>
        internal void LoadEstablishmentList()
        {
            List<HealthProfessionalEstablishmentDataContract> establishments = new List<HealthProfessionalEstablishmentDataContract>();
            // Rows without an establishment are dropped before the list is rebuilt.
            if (HealthProfessionalEstablishments != null && HealthProfessionalEstablishments.Any())
            {
                establishments =
                    HealthProfessionalEstablishments.Where(e => e.Establishment != null).ToList();
            }

            if (establishments.Any())
            {
                // A row with Guid.Empty as its id is the main place of work, already inserted. In
                // that case only the display list is rebuilt, so no second main row is added.
                if (establishments.Any(e => e.UniqueId == Guid.Empty))
                {
                    AssignEstablishmentListInfoCollection(establishments.Select(item => item.Establishment));
                }
                else
                {
                    // With no main row present, the helper inserts one.
                    LoadEstablishmentListInfoCollection(establishments);
                }
            }
            else
            {
                LoadEstablishmentListInfoCollection(establishments);
            }

            // A null saved id maps to Guid.Empty, which selects the main-place-of-work row.
            DetailPrescriberEstablishmentSelectedValue = DetailPrescriberEstablishmentUniqueId.HasValue ? DetailPrescriberEstablishmentUniqueId.Value : Guid.Empty;
        }
        #endregion

        /// <summary>
        /// Inserts the current professional's main place of work at index 0, with Guid.Empty as its
        /// row id. It then publishes both the display list and the array. The list passed in is
        /// modified.
        /// </summary>
        private void LoadEstablishmentListInfoCollection(List<HealthProfessionalEstablishmentDataContract> establishments)
        {
            // always let the healthprofessional main place of work as a choice.
            HealthProfessionalDataContract healthProfessionalDataContract = HealthProfessional;
            if (healthProfessionalDataContract != null)
            {
                // The main place of work is built from the professional's own data by
                // EstablishmentHelper.
                HealthProfessionalEstablishmentDataContract hpe = new HealthProfessionalEstablishmentDataContract()
                    {
                        UniqueId = Guid.Empty,
                        Establishment = EstablishmentHelper.GetEstablishmentFromHealthProfessionnal(healthProfessionalDataContract),
                        HealthProfessionalUniqueId = healthProfessionalDataContract.UniqueId
                    };
                // Kept at index 0, so the main place of work always comes first, ahead of the
                // name-sorted rows.
                establishments.Insert(0, hpe);
            }

            AssignEstablishmentListInfoCollection(establishments.Select(item => item.Establishment));
            // Assigned after the display list, so the array and the display list match.
            HealthProfessionalEstablishments = establishments.ToArray();
        }

        #region AssignEstablishmentListInfoCollection
        /// <summary>
        /// Replaces the display collection with a new one built from the given establishments, so
        /// list bindings see a new instance.
        /// </summary>
        private void AssignEstablishmentListInfoCollection(IEnumerable<EstablishmentDataContract> establishmentList)
        {
            var establishments = EstablishmentHelper.BuildPrescriberEstablishmentInfoList(establishmentList);
            DetailPrescriberEstablishmentListInfoItems = new ObservableConcurrentCollection<PrescriberEstablishmentListInfo>(establishments);
        }
        #endregion

        #region OnEstablishmentSearchSelectionEvent
        /// <summary>
        /// Event used when the user chooses an establishment in the search. SearchResultChosenEvent returns with a value
        /// and updates the UI to reflect the change. The information are in NewHealthProfessionalEstablishmentLocation.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnEstablishmentSearchSelectionEvent(object sender, SearchResultChosenEventArgs e)
        {
            // Empty choices are ignored, so the pending establishment and the add button stay as
            // they were.
            if (e.Choice == null || e.Choice.Value == null)
            {
                return;
            }

            // A direct cast, so the chosen value must be an EstablishmentDataContract.
            var choice = (EstablishmentDataContract)e.Choice.Value;

            // An selection was made regarding the establishment search.
            if (choice != null)
            {
                // The name is shown in the search, and the choice is kept as pending until
                // EstablishmentSaveCommand adds it.
                EstablishmentSearchViewModel.SetSearchStringValue(choice.Name);
                NewHealthProfessionalEstablishmentLocation = choice;
                EstablishmentSaveCommand.RaiseCanExecuteChanged();
            }
        }
        #endregion

        #region ClearPrescriberSearchViewModel
        /// <summary>
        /// Resets the given search and clears the professional's fields and establishment display
        /// list.
        /// </summary>
        private void ClearHealthProfessionalSearchViewModel(IPrescriberSearchViewModel viewModel)
        {
            // Shows the "information unavailable" text when Binding named a professional that
            // could not be loaded, and an empty string otherwise.
            viewModel.SetSearchStringValue(_prescriberIsUnavailable ? Global.InformationUnavailable : string.Empty);
            ClearPrescriberFields();
            ClearPrescribersEstablishment();
        }
        #endregion

        #region ClearPrescriberFields
        /// <summary>
        /// Blanks every professional detail field inside one PropertyContext scope. Specialties
        /// become an empty array, not null.
        /// </summary>
        private void ClearPrescriberFields()
        {
            using (new PropertyContext(this, ContextViewModelEvent.All))
            {
                HealthProfesionnalLicence = string.Empty;
                HealthProfesionnalType = string.Empty;
                HealthProfesionnalPhone = string.Empty;
                HealthProfesionnalFax = string.Empty;
                DetailPrescriberPrescriberAdditionalInfo = string.Empty;
                HealthProfessionalSpecialties = new Specialty[0];
            }
        }
        #endregion

        #region ClearHealthProfessionalEstablishment
        /// <summary>
        /// Replaces an existing establishment array with an empty one; null stays null.
        /// </summary>
        private void ClearHealthProfessionalEstablishment()
        {
            if (HealthProfessionalEstablishments != null)
            {
                HealthProfessionalEstablishments =
                    new HealthProfessionalEstablishmentDataContract[0];
            }
        }
        #endregion

        #region ClearPrescribersEstablishment
        /// <summary>
        /// Empties the display list in place and hides the establishment search section.
        /// </summary>
        private void ClearPrescribersEstablishment()
        {
            if (DetailPrescriberEstablishmentListInfoItems != null)
            {
                DetailPrescriberEstablishmentListInfoItems.Clear();
            }

            DetailPrescriberShowPrescriberSearchEstablishment = false;
        }
        #endregion

        /// <summary>
        /// Validation text for the view. The duplicate-provider message is attached to the
        /// professional search binding, and other columns use the base validation.
        /// </summary>
        public override string this[string columnName]
        {
            get
            {
                // Matched to the name raised by the IsCareProviderAlreadyExist setter, so the
                // message appears as soon as a duplicate is detected.
                if (columnName == "HealthProfesionnalSearchViewModel")
                {
                    if (IsCareProviderAlreadyExist)
                    {
                        return PatientDetailCareProviderEditorViewModelResources.DuplicateCareProvider;
                    }
                }
                return base[columnName];
            }
        }

        /// <summary>
        /// Request navigation is not supported for this view model, so both navigation overrides
        /// throw. The editor is driven through SetPatientDetailCareProviderEditorData and
        /// PatientDetailCareProviderEditorRefresh instead.
        /// </summary>
        protected override bool IsNavigationTarget(NavigationRequestType requestType, ViewParameterCollection parameterCollection)
        {
            throw new Infrastructure.Common.Exception.RequestNavigateDeprecatedException(this.GetType(), requestType.ToString());
        }

        protected override NavigationResult OnNavigatedTo(NavigationRequestType requestType, ViewParameterCollection parameterCollection)
        {
            throw new Infrastructure.Common.Exception.RequestNavigateDeprecatedException(this.GetType(), requestType.ToString());
        }
    }
}
