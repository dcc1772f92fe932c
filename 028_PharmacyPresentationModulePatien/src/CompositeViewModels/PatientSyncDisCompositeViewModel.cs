/*
 * Runs a paged wizard that compares a local patient with a DIS profile and lets the user
 * synchronize the differences. A ShowPatientSyncDisEvent stores the patient, the profile and the
 * secondary-PHN flag. It then refreshes every page view model with a display mode and a visibility
 * computed here, rebuilds a linked list of the visible pages and shows the first one. The next and
 * previous commands move a cursor node through that list. Pages report their differences back
 * through the On...Differences callbacks, and those reports decide whether synchronizing is
 * enabled. Synchronize publishes all collected differences for the active patient; cancel, or the
 * application going inactive, publishes a close event.
 */
namespace Pharmacy.Presentation.Module.Patient.CompositeViewModels
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.Linq;

    using Microsoft.Practices.Prism.Commands;
    using Pharmacy.Presentation.Composite;
    using Pharmacy.Presentation.Container.Interface.Patient;
    using Pharmacy.Presentation.PrismEvent;
    using Pharmacy.DataContract.Patient;
    using Pharmacy.DataContract.DIS;
    using Pharmacy.Presentation.ViewportManager;
    using Pharmacy.Presentation.Module.Patient.ViewModels.Resources;
    using Infrastructure.DataContract.DIS;
  using Pharmacy.DataContract.Prescription;

    /// <summary>
    /// Pages get a reference to this instance in BuildLinkedListViews, which gives them a way back
    /// to the public difference callbacks further down.
    /// </summary>
    public class PatientSyncDisCompositeViewModel : CompositeViewModel, IPatientSyncCompositeViewModel
    {
        #region Fields

        /// <summary>
        /// Cursor into _navigationViewModels. Its Next and Previous nodes drive paging and the two
        /// enabled flags. It is null when the list is empty.
        /// </summary>
        private LinkedListNode<IPatientSyncDisViewModel> _currentViewModels;
        /// <summary>
        /// Visible pages in navigation order: demographic, clinical information, observation,
        /// vaccination, notes, professional services, prescriptions. Each rebuild clears and
        /// refills the same instance.
        /// </summary>
        private LinkedList<IPatientSyncDisViewModel> _navigationViewModels;
        // Dif Viewmodel
        private List<PatientCompare> _patientDifferences;
        /// <summary>
        /// Clinical problems and medical conditions share one item type but are kept apart, so each
        /// callback replaces only its own list.
        /// </summary>
        private List<IDifferenceItemViewModel<ClinicalInformationItemDataContract>> _clinicalProblemDifferences;
        private List<IDifferenceItemViewModel<ClinicalInformationItemDataContract>> _medicalConditionDifferences;
        private List<IDifferenceItemViewModel<ObservationDataContract>> _observationDifferences;
        private List<IDifferenceItemViewModel<PatientProfessionalServiceDataContract>> _professionalServicesDifferences;
        private List<IDifferenceItemViewModel<PrescriptionServiceSummaryDataContract>> _prescriptionsDifferences;
        private List<IDifferenceItemViewModel<VaccinationDataContract>> _vaccinationDifferences;

        /// <summary>
        /// Pages are created lazily from the factory. BuildLinkedListViews in the constructor reads
        /// every property, though, so all of them are resolved during construction.
        /// </summary>
        private readonly Lazy<IPatientSyncDisDemographicViewModel> _patientSyncDisDemographic;
        private readonly Lazy<IPatientSyncDisClinicalInformationViewModel> _patientSyncDisClinicalInformation;
        private readonly Lazy<IPatientSyncDisObservationViewModel> _patientSyncDisObservation;
        private readonly Lazy<IPatientSyncDisProfessionalServicesViewModel> _patientSyncDisProfessionalService;
        private readonly Lazy<IPatientSyncDisPrescriptionsViewModel> _patientSyncDisPrescriptions;
        private readonly Lazy<IPatientSyncDisNotesViewModel> _patientSyncDisNotes;
        private readonly Lazy<IPatientSyncDisVaccinationViewModel> _patientSyncDisVaccination;

        /// <summary>
        /// Page currently shown. Assign it only through PatientSyncDisViewModel so that the
        /// selected tab index follows.
        /// </summary>
        private IPatientSyncDisViewModel _currentSyncDisViewModel;

        /// <summary>
        /// Fixed tab index of the current page, as mapped in SetPatientSyncDisSelectedIndex.
        /// </summary>
        private int _patientSyncDisSelectedIndex;
        /// <summary>
        /// Recomputed by every difference callback and reset to false on each show.
        /// </summary>
        private bool _isDisPerformSynchronizeEnabled;

        #endregion

        #region Commands

        /// <summary>
        /// These commands are built without a can-execute predicate. Their availability is exposed
        /// separately through IsDisPerformSynchronizeEnabled, IsNextEnabled and IsPreviousEnabled.
        /// </summary>
        public DelegateCommand DisPerformSynchronizeCommand { get; private set; }
        public DelegateCommand DisCancelSynchronizeCommand { get; private set; }
        public DelegateCommand DisGoToNextPageSyncCommand { get; private set; }
        public DelegateCommand DisGoToPreviousPageSyncCommand { get; private set; }
        /// <summary>
        /// Toggles DisplayAllInformation on the current page only. Other pages keep their own
        /// setting.
        /// </summary>
        public DelegateCommand ShowAllInformation { get; protected set; }

        #endregion

        #region Public Properties

        /// <summary>
        /// State from the last ShowPatientSyncDisEvent. It is read by
        /// InitializeAllViewModelsProfile, by GetDisplayMode and by OnDisPerformSynchronize.
        /// </summary>
        private PatientDataContract _currentPatient { get; set; }
        private DisProfileDataContract _currentDisProfile { get; set; }
        /// <summary>
        /// When true, GetIsViewVisible and GetDisplayMode change which pages appear and which are
        /// read-only. InitializeAllViewModelsProfile also treats the profile as already
        /// synchronized.
        /// </summary>
        private bool _secondaryPhnInformation { get; set; }

        /// <summary>
        /// Each page accessor resolves its Lazy on first read and returns the same instance
        /// afterwards.
        /// </summary>
        public IPatientSyncDisDemographicViewModel PatientSyncDisDemographic
        {
            get { return _patientSyncDisDemographic.Value; }
        }

        public IPatientSyncDisClinicalInformationViewModel PatientSyncDisClinicalInformation
        {
            get { return _patientSyncDisClinicalInformation.Value; }
        }

        public IPatientSyncDisObservationViewModel PatientSyncDisObservation
        {
            get { return _patientSyncDisObservation.Value; }
        }

        public IPatientSyncDisProfessionalServicesViewModel PatientSyncDisProfessionalService
        {
            get { return _patientSyncDisProfessionalService.Value; }
        }

        public IPatientSyncDisPrescriptionsViewModel PatientSyncDisPrescriptions
        {
            get { return _patientSyncDisPrescriptions.Value; }
        }

        public IPatientSyncDisNotesViewModel PatientSyncDisNotes
        {
            get { return _patientSyncDisNotes.Value; }
        }

        public IPatientSyncDisVaccinationViewModel PatientSyncDisVaccination
        {
            get { return _patientSyncDisVaccination.Value; }
        }

        #endregion

        #region Constructors/Destructors

        public PatientSyncDisCompositeViewModel()
        {
            // Perform and cancel only publish events. Next and previous move the cursor through
            // _navigationViewModels.
            DisPerformSynchronizeCommand = new DelegateCommand(OnDisPerformSynchronize);
            DisCancelSynchronizeCommand = new DelegateCommand(OnDisCancelSynchronize);
            DisGoToNextPageSyncCommand = new DelegateCommand(NextPageSyncBaseViewModel);
            DisGoToPreviousPageSyncCommand = new DelegateCommand(PreviousPageSyncBaseViewModel);
            ShowAllInformation = new DelegateCommand(OnShowAllInformation);

            // The factories must be assigned before BuildLinkedListViews runs. It reads the
            // properties that call Value on these readonly fields, which would be null before this
            // point.
            _patientSyncDisDemographic = GetViewModelFactory<IPatientSyncDisDemographicViewModel>();
            _patientSyncDisClinicalInformation = GetViewModelFactory<IPatientSyncDisClinicalInformationViewModel>();
            _patientSyncDisObservation = GetViewModelFactory<IPatientSyncDisObservationViewModel>();
            _patientSyncDisNotes = GetViewModelFactory<IPatientSyncDisNotesViewModel>();
            _patientSyncDisProfessionalService = GetViewModelFactory<IPatientSyncDisProfessionalServicesViewModel>();
            _patientSyncDisPrescriptions = GetViewModelFactory<IPatientSyncDisPrescriptionsViewModel>();
            _patientSyncDisVaccination = GetViewModelFactory<IPatientSyncDisVaccinationViewModel>();

            // Showing is driven entirely by this event. Nothing is displayed until one arrives.
            EventManager.Subscribe<ShowPatientSyncDisEvent>(OnShowPatientSyncDisEvent);
            // Going inactive takes the same path as the user pressing cancel, so
            // PatientCloseSyncDisEvent is published.
            EventManager.Subscribe<ApplicationInactiveEvent>(e => { if (DisCancelSynchronizeCommand != null) { DisCancelSynchronizeCommand.Execute(); } });
            // No patient has arrived yet, so this first build uses whatever visibility each page
            // starts with.
            BuildLinkedListViews();
        }

        /// <summary>
        /// Refills the list in a fixed order, appending only pages that are non-null and currently
        /// visible, and gives each appended page a reference to this instance. The cursor then
        /// resets to the first node, so every rebuild goes back to the first visible page. An empty
        /// list leaves the cursor null.
        /// </summary>
        private void BuildLinkedListViews()
        {
            if (_navigationViewModels != null)
            {
                _navigationViewModels.Clear();
            }
            else
            {
                _navigationViewModels = new LinkedList<IPatientSyncDisViewModel>();
            }

            // A hidden page is skipped entirely, so this method gives it no reference to this
            // instance.
            if (PatientSyncDisDemographic != null && PatientSyncDisDemographic.IsViewVisible)
            {
                PatientSyncDisDemographic.PatientSyncCompositeViewModel = this;
                _navigationViewModels.AddLast(PatientSyncDisDemographic);
            }

            if (PatientSyncDisClinicalInformation != null && PatientSyncDisClinicalInformation.IsViewVisible)
            {
                PatientSyncDisClinicalInformation.PatientSyncCompositeViewModel = this;
                _navigationViewModels.AddLast(PatientSyncDisClinicalInformation);
            }

            if (PatientSyncDisObservation != null && PatientSyncDisObservation.IsViewVisible)
            {
                PatientSyncDisObservation.PatientSyncCompositeViewModel = this;
                _navigationViewModels.AddLast(PatientSyncDisObservation);
            }

            if (PatientSyncDisVaccination != null && PatientSyncDisVaccination.IsViewVisible)
            {
                PatientSyncDisVaccination.PatientSyncCompositeViewModel = this;
                _navigationViewModels.AddLast(PatientSyncDisVaccination);
            }

            if (PatientSyncDisNotes != null && PatientSyncDisNotes.IsViewVisible)
            {
                PatientSyncDisNotes.PatientSyncCompositeViewModel = this;
                _navigationViewModels.AddLast(PatientSyncDisNotes);
            }

            if (PatientSyncDisProfessionalService != null && PatientSyncDisProfessionalService.IsViewVisible)
            {
                PatientSyncDisProfessionalService.PatientSyncCompositeViewModel = this;
                _navigationViewModels.AddLast(PatientSyncDisProfessionalService);
            }

            if (PatientSyncDisPrescriptions != null && PatientSyncDisPrescriptions.IsViewVisible)
            {
                PatientSyncDisPrescriptions.PatientSyncCompositeViewModel = this;
                _navigationViewModels.AddLast(PatientSyncDisPrescriptions);
            }

            // Example: with secondary-PHN information, the demographic and professional-services
            // pages are hidden, so clinical information becomes the first node.
            _currentViewModels = _navigationViewModels.First;
        }

        /// <summary>
        /// Set in InitializeAllViewModelsProfile. It is true when the DIS profile is marked
        /// synchronized or the information is for a secondary PHN. It hides the show-all and
        /// synchronize controls through the two visibility properties and keeps synchronize
        /// disabled.
        /// </summary>
        protected bool IsProfileSynchronized { get; set; }

        public bool ShowAllInformationVisibility
        {
            get
            {
                return !IsProfileSynchronized;
            }
        }

        /// <summary>
        /// Does nothing without a current page. Otherwise it passes the negated
        /// DisplayAllInformation as showAll, with every other argument null, and re-raises the
        /// label text, which reads that same flag.
        /// </summary>
        private void OnShowAllInformation()
        {
            if (PatientSyncDisViewModel == null)
            {
                return;
            }

            PatientSyncDisViewModel.RefreshPatientSyncData(null, null, null, null, !PatientSyncDisViewModel.DisplayAllInformation);

            RaisePropertyChanged(() => ShowAllInformationText);
        }

        /// <summary>
        /// The label names what pressing the button will do. While the page is filtered, or there
        /// is no page, it offers to display everything; while everything is shown, it offers to
        /// filter down to differences.
        /// </summary>
        public string ShowAllInformationText
        {
            get
            {
                if (PatientSyncDisViewModel == null || !PatientSyncDisViewModel.DisplayAllInformation)
                {
                    return global::Pharmacy.Presentation.Module.Patient.ViewModels.Resources.PatientDetailDifferenceViewModel.DisplayAllInformation;
                }
                return global::Pharmacy.Presentation.Module.Patient.ViewModels.Resources.PatientDetailDifferenceViewModel.FilterDifferenceInformation;
            }
        }

        #endregion

        #region General

        /// <summary>
        /// The state is stored before InitializeComposite runs because GetDisplayMode and
        /// GetIsViewVisible read _secondaryPhnInformation.
        /// </summary>
        internal void OnShowPatientSyncDisEvent(ShowPatientSyncDisEvent obj)
        {
            _secondaryPhnInformation = obj.SecondaryPhnInformation;
            _currentDisProfile = obj.DisProfile;
            _currentPatient = obj.Patient;
            InitializeComposite();
        }

        /// <summary>
        /// The order matters. Pages are refreshed first so that the visibility passed to them is in
        /// place when BuildLinkedListViews filters on IsViewVisible. The first node is then
        /// selected, and the selected page is refreshed again along with the header and paging
        /// flags.
        /// </summary>
        private void InitializeComposite()
        {
            InitializeAllViewModelsProfile();
            BuildLinkedListViews();
            // Null when no page is visible. HeaderText is then empty, and both paging flags are
            // false.
            PatientSyncDisViewModel = _currentViewModels != null ? _currentViewModels.Value : null;
            NavigateViewModelProfile();
        }

        #endregion

        #region PatientSyncDisViewModel

        /// <summary>
        /// Taken from the current page. This composite has no header of its own.
        /// </summary>
        public string HeaderText
        {
            get
            {
                if (PatientSyncDisViewModel == null)
                {
                    return string.Empty;
                }
                return PatientSyncDisViewModel.HeaderText;
            }
        }

        /// <summary>
        /// The setter has no equality check, so it always raises. It then maps the page to its tab
        /// index.
        /// </summary>
        internal IPatientSyncDisViewModel PatientSyncDisViewModel
        {
            get { return _currentSyncDisViewModel; }
            set
            {
                _currentSyncDisViewModel = value;
                RaisePropertyChanged(() => PatientSyncDisViewModel);
                SetPatientSyncDisSelectedIndex();
            }
        }

        /// <summary>
        /// Each page type has a fixed index that does not depend on list order or visibility. For
        /// example, vaccination is always 5 even though it is fourth in the list. A null or unknown
        /// page leaves the index unchanged.
        /// </summary>
        private void SetPatientSyncDisSelectedIndex()
        {
            if (_currentSyncDisViewModel == PatientSyncDisDemographic)
            {
                PatientSyncDisSelectedIndex = 0;
            }
            else if (_currentSyncDisViewModel == PatientSyncDisClinicalInformation)
            {
                PatientSyncDisSelectedIndex = 1;
            }
            else if (_currentSyncDisViewModel == PatientSyncDisProfessionalService)
            {
                PatientSyncDisSelectedIndex = 2;
            }
            else if (_currentSyncDisViewModel == PatientSyncDisNotes)
            {
                PatientSyncDisSelectedIndex = 3;
            }
            else if (_currentSyncDisViewModel == PatientSyncDisObservation)
            {
                PatientSyncDisSelectedIndex = 4;
            }
            else if (_currentSyncDisViewModel == PatientSyncDisVaccination)
            {
                PatientSyncDisSelectedIndex = 5;
            }
            else if (_currentSyncDisViewModel == PatientSyncDisPrescriptions)
            {
                PatientSyncDisSelectedIndex = 6;
            }
        }

        /// <summary>
        /// Raises only on a real change, so setting the same tab again is silent.
        /// </summary>
        public int PatientSyncDisSelectedIndex
        {
            get { return _patientSyncDisSelectedIndex; }
            set
            {
                if (value == _patientSyncDisSelectedIndex)
                {
                    return;
                }
                _patientSyncDisSelectedIndex = value;

                RaisePropertyChanged(() => PatientSyncDisSelectedIndex);
            }
        }


        #endregion

        #region NextPreviousCommand

        /// <summary>
        /// Looks only at whether a next node exists, not at whether that node's page is still
        /// visible.
        /// </summary>
        public bool IsNextEnabled
        {
            get
            {
                return (_currentViewModels != null && _currentViewModels.Next != null);
            }
        }

        /// <summary>
        /// First advances the cursor over following nodes whose page has become invisible since the
        /// list was built, then steps once more. Example: list A, B, C with the cursor on A and B
        /// now hidden. The loop moves the cursor to B, and the step lands on C, which becomes the
        /// shown page.
        /// </summary>
        private void NextPageSyncBaseViewModel()
        {
            while (_currentViewModels.Next != null && !_currentViewModels.Next.Value.IsViewVisible)
            {
                _currentViewModels = _currentViewModels.Next;
            }

            if (_currentViewModels.Next != null)
            {
                _currentViewModels = _currentViewModels.Next;
                PatientSyncDisViewModel = _currentViewModels.Value;
                NavigateViewModelProfile();
            }
            // When a move happens, NavigateViewModelProfile has already raised both paging flags.
            // This line covers the case where no move occurs.
            RaisePropertyChanged(() => IsNextEnabled);
        }

        public bool IsPreviousEnabled
        {
            get
            {
                return (_currentViewModels != null && _currentViewModels.Previous != null);
            }
        }

        /// <summary>
        /// Mirror of NextPageSyncBaseViewModel, walking toward the head of the list and skipping
        /// pages that have become invisible.
        /// </summary>
        private void PreviousPageSyncBaseViewModel()
        {
            while (_currentViewModels.Previous != null && !_currentViewModels.Previous.Value.IsViewVisible)
            {
                _currentViewModels = _currentViewModels.Previous;
            }

            if (_currentViewModels.Previous != null)
            {
                _currentViewModels = _currentViewModels.Previous;
                PatientSyncDisViewModel = _currentViewModels.Value;
                NavigateViewModelProfile();
            }
            RaisePropertyChanged(() => IsPreviousEnabled);
        }

        #endregion

        #region CancelCommand

        /// <summary>
        /// Publishes the close event and does nothing else here. The same path runs when
        /// ApplicationInactiveEvent arrives.
        /// </summary>
        private void OnDisCancelSynchronize()
        {
            EventManager.Publish(new PatientCloseSyncDisEvent());
        }

        #endregion

        #region SynchronizeCommand

        /// <summary>
        /// The setter always raises. The difference callbacks and InitializeAllViewModelsProfile
        /// assign it.
        /// </summary>
        public bool IsDisPerformSynchronizeEnabled
        {
            get { return _isDisPerformSynchronizeEnabled; }
            set
            {
                _isDisPerformSynchronizeEnabled = value;
                RaisePropertyChanged(() => IsDisPerformSynchronizeEnabled);
            }
        }

        /// <summary>
        /// Hidden once the profile counts as synchronized, including every secondary-PHN show.
        /// </summary>
        public bool DisPerformSynchronizeVisibility
        {
            get
            {
                return !IsProfileSynchronized;
            }
        }

        #endregion

        #region Visibility/DifferenceMode Logic

        /// <summary>
        /// The base mode comes from the profile: IsSynchronized true gives DisplayOnly, while
        /// false, null or no profile gives Synchronize. The switch then overrides it per page.
        /// Example without secondary PHN and with a synchronized profile: clinical information gets
        /// DisplayOnly, demographic gets DisplayOnly, and prescriptions gets Synchronize, because
        /// the prescriptions case ignores the profile.
        /// </summary>
        protected virtual DifferenceDisplayMode GetDisplayMode(DisProfileDataContract disProfile, ViewportViews viewportViewType)
        {
            DifferenceDisplayMode returnValue;
            if (disProfile != null && disProfile.IsSynchronized != null)
            {
                returnValue = disProfile.IsSynchronized.Value ? DifferenceDisplayMode.DisplayOnly : DifferenceDisplayMode.Synchronize;
            }
            else
            {
                returnValue = DifferenceDisplayMode.Synchronize;
            }

            switch (viewportViewType)
            {
                case ViewportViews.PatientSyncDisClinicalInformation:
                case ViewportViews.PatientSyncDisObservation:
                case ViewportViews.PatientSyncDisProfessionalServices:
                case ViewportViews.PatientSyncDisNotes:
                case ViewportViews.PatientSyncDisVaccination:
                    // With secondary-PHN information, these pages are always read-only, whatever
                    // the profile says.
                    if (_secondaryPhnInformation)
                    {
                        returnValue = DifferenceDisplayMode.DisplayOnly;
                    }
                    break;
                case ViewportViews.PatientSyncDisDemographic:
                    // With secondary-PHN information, demographic is forced to Synchronize.
                    // Otherwise it keeps the profile-based mode.
                    if (_secondaryPhnInformation)
                    {
                        returnValue = DifferenceDisplayMode.Synchronize;
                    }
                    break;
                case ViewportViews.PatientSyncDisPrescriptions:
                    returnValue = DifferenceDisplayMode.Synchronize;
                    if (_secondaryPhnInformation)
                    {
                        returnValue = DifferenceDisplayMode.DisplayOnly;
                    }
                    break;
                default:
                    returnValue = DifferenceDisplayMode.Synchronize;
                    break;
            }

            return returnValue;
        }

        /// <summary>
        /// Secondary-PHN information swaps page sets. Demographic and professional services are
        /// shown only without it, prescriptions only with it, and the other pages always.
        /// </summary>
        protected virtual bool GetIsViewVisible(ViewportViews viewportViewType)
        {
            bool returnValue;
            switch (viewportViewType)
            {
                case ViewportViews.PatientSyncDisClinicalInformation:
                case ViewportViews.PatientSyncDisObservation:
                case ViewportViews.PatientSyncDisNotes:
                case ViewportViews.PatientSyncDisVaccination:
                    returnValue = true;
                    break;
                case ViewportViews.PatientSyncDisProfessionalServices:
                case ViewportViews.PatientSyncDisDemographic:
                    returnValue = !_secondaryPhnInformation;
                    break;
                case ViewportViews.PatientSyncDisPrescriptions:
                    returnValue = _secondaryPhnInformation;
                    break;
                default:
                    returnValue = true;
                    break;
            }

            return returnValue;
        }

        #endregion

        private void InitializeAllViewModelsProfile()
        {
            // The conditional binds after the &&, so a missing profile or a null IsSynchronized
            // gives false.
            IsProfileSynchronized = _currentDisProfile != null && _currentDisProfile.IsSynchronized.HasValue ? _currentDisProfile.IsSynchronized.Value : false;
            // Clearing the enabled flag and every difference list stops the previous show's
            // differences from carrying over. Each page must report again.
            IsDisPerformSynchronizeEnabled = false;
            _patientDifferences = null;
            _clinicalProblemDifferences = null;
            _medicalConditionDifferences = null;
            _observationDifferences = null;
            _professionalServicesDifferences = null;
            _prescriptionsDifferences = null;
            _vaccinationDifferences = null;

            // Local copy passed to every page as showAll. Secondary-PHN shows force it, and
            // IsProfileSynchronized, to true.
            bool isProfileSynchronized = false;
            if (_secondaryPhnInformation)
            {
                IsProfileSynchronized = true;
                isProfileSynchronized = true;
            }
            else
            {
                isProfileSynchronized = IsProfileSynchronized;
            }

            if (PatientSyncDisDemographic != null)
            {
                // Each page receives the patient, the profile, its own display mode and
                // visibility, and showAll. BuildLinkedListViews later filters on the page's
                // IsViewVisible.
                PatientSyncDisDemographic.RefreshPatientSyncData(_currentPatient, _currentDisProfile, displayMode: GetDisplayMode(_currentDisProfile, PatientSyncDisDemographic.ViewportViewType), isVisible: GetIsViewVisible(PatientSyncDisDemographic.ViewportViewType), showAll: isProfileSynchronized);
            }
            if (PatientSyncDisClinicalInformation != null)
            {
                PatientSyncDisClinicalInformation.RefreshPatientSyncData(_currentPatient, _currentDisProfile, displayMode: GetDisplayMode(_currentDisProfile, PatientSyncDisClinicalInformation.ViewportViewType), isVisible: GetIsViewVisible(PatientSyncDisClinicalInformation.ViewportViewType), showAll: isProfileSynchronized);
            }
            if (PatientSyncDisObservation != null)
            {
                PatientSyncDisObservation.RefreshPatientSyncData(_currentPatient, _currentDisProfile, displayMode: GetDisplayMode(_currentDisProfile, PatientSyncDisObservation.ViewportViewType), isVisible: GetIsViewVisible(PatientSyncDisObservation.ViewportViewType), showAll: isProfileSynchronized);
            }
            if (PatientSyncDisVaccination != null)
            {
                PatientSyncDisVaccination.RefreshPatientSyncData(_currentPatient, _currentDisProfile, displayMode: GetDisplayMode(_currentDisProfile, PatientSyncDisVaccination.ViewportViewType), isVisible: GetIsViewVisible(PatientSyncDisVaccination.ViewportViewType), showAll: isProfileSynchronized);
            }
            if (PatientSyncDisNotes != null)
            {
                PatientSyncDisNotes.RefreshPatientSyncData(_currentPatient, _currentDisProfile, displayMode: GetDisplayMode(_currentDisProfile, PatientSyncDisNotes.ViewportViewType), isVisible: GetIsViewVisible(PatientSyncDisNotes.ViewportViewType), showAll: isProfileSynchronized);
            }
            if (PatientSyncDisProfessionalService != null)
            {
                PatientSyncDisProfessionalService.RefreshPatientSyncData(_currentPatient, _currentDisProfile, displayMode: GetDisplayMode(_currentDisProfile, PatientSyncDisProfessionalService.ViewportViewType), isVisible: GetIsViewVisible(PatientSyncDisProfessionalService.ViewportViewType), showAll: isProfileSynchronized);
            }
            if (PatientSyncDisPrescriptions != null)
            {
                PatientSyncDisPrescriptions.RefreshPatientSyncData(_currentPatient, _currentDisProfile, displayMode: GetDisplayMode(_currentDisProfile, PatientSyncDisPrescriptions.ViewportViewType), isVisible: GetIsViewVisible(PatientSyncDisPrescriptions.ViewportViewType), showAll: isProfileSynchronized);
            }

            // Re-raised here because the header and both visibility properties derive from state
            // changed above.
            RaisePropertyChanged(() => HeaderText);
            RaisePropertyChanged(() => ShowAllInformationVisibility);
            RaisePropertyChanged(() => DisPerformSynchronizeVisibility);
            RaisePropertyChanged(() => ShowAllInformationText);
        }

        /// <summary>
        /// Refreshes the page now shown, passing null for every argument, unlike the full refresh
        /// in InitializeAllViewModelsProfile. It then re-raises everything that depends on the
        /// current page or cursor.
        /// </summary>
        private void NavigateViewModelProfile()
        {
            if (PatientSyncDisViewModel != null)
            {
                PatientSyncDisViewModel.RefreshPatientSyncData(null, null, null, null, null);
            }

            RaisePropertyChanged(() => HeaderText);
            RaisePropertyChanged(() => IsPreviousEnabled);
            RaisePropertyChanged(() => IsNextEnabled);
            RaisePropertyChanged(() => ShowAllInformationText);
        }

        /// <summary>
        /// True when at least one category has a non-null, non-empty list. Categories that have not
        /// reported count as empty.
        /// </summary>
        private bool AnyDifferences()
        {
            return (_patientDifferences != null && _patientDifferences.Any())
                || (_clinicalProblemDifferences != null && _clinicalProblemDifferences.Any())
                || (_medicalConditionDifferences != null && _medicalConditionDifferences.Any())
                || (_observationDifferences != null && _observationDifferences.Any())
                || (_professionalServicesDifferences != null && _professionalServicesDifferences.Any())
                || (_prescriptionsDifferences != null && _prescriptionsDifferences.Any())
                || (_vaccinationDifferences != null && _vaccinationDifferences.Any());
        }

        /// <summary>
        /// Pages call back with their differences. A null list keeps the earlier one, so a later
        /// null does not clear them. The enabled state is recomputed from every category reported
        /// so far, so IsDisPerformSynchronizeEnabled stays on while any category has differences.
        /// </summary>
        public void OnPatientDifference(List<PatientCompare> data)
        {
            if (data != null)
            {
                _patientDifferences = data;
            }

            bool anyData = AnyDifferences();
            // Even with differences, synchronize stays disabled while IsProfileSynchronized is
            // true, which includes every secondary-PHN show.
            if (anyData && !IsProfileSynchronized)
            {
                IsDisPerformSynchronizeEnabled = true;
            }
            else
            {
                IsDisPerformSynchronizeEnabled = false;
            }
        }

        /// <summary>
        /// Same pattern as OnPatientDifference, for the clinical-problems list.
        /// </summary>
        public void OnClinicalProblemDifferences(List<IDifferenceItemViewModel<ClinicalInformationItemDataContract>> data)
        {
            if (data != null)
            {
                _clinicalProblemDifferences = data;
            }

            bool anyData = AnyDifferences();
            if (anyData && !IsProfileSynchronized)
            {
                IsDisPerformSynchronizeEnabled = true;
            }
            else
            {
                IsDisPerformSynchronizeEnabled = false;
            }
        }

        /// <summary>
        /// Same pattern, for medical conditions. This list is kept apart from clinical problems
        /// even though the item type is shared.
        /// </summary>
        public void OnMedicalConditionDifferences(List<IDifferenceItemViewModel<ClinicalInformationItemDataContract>> data)
        {
            if (data != null)
            {
                _medicalConditionDifferences = data;
            }

            bool anyData = AnyDifferences();
            if (anyData && !IsProfileSynchronized)
            {
                IsDisPerformSynchronizeEnabled = true;
            }
            else
            {
                IsDisPerformSynchronizeEnabled = false;
            }
        }

        /// <summary>
        /// Same pattern, for observations.
        /// </summary>
        public void OnObservationDifferences(List<IDifferenceItemViewModel<ObservationDataContract>> data)
        {
            if (data != null)
            {
                _observationDifferences = data;
            }
            bool anyData = AnyDifferences();
            if (anyData && !IsProfileSynchronized)
            {
                IsDisPerformSynchronizeEnabled = true;
            }
            else
            {
                IsDisPerformSynchronizeEnabled = false;
            }
        }

        /// <summary>
        /// Same pattern, for professional services. This page is visible only without secondary-PHN
        /// information.
        /// </summary>
        public void OnProfessionalServiceDifferences(List<IDifferenceItemViewModel<PatientProfessionalServiceDataContract>> data)
        {
            if (data != null)
            {
                _professionalServicesDifferences = data;
            }

            bool anyData = AnyDifferences();
            if (anyData && !IsProfileSynchronized)
            {
                IsDisPerformSynchronizeEnabled = true;
            }
            else
            {
                IsDisPerformSynchronizeEnabled = false;
            }
        }

        /// <summary>
        /// Same pattern, for prescriptions. This page is visible only with secondary-PHN
        /// information, when synchronize is always disabled.
        /// </summary>
        public void OnPrescriptionsDifferences(List<IDifferenceItemViewModel<PrescriptionServiceSummaryDataContract>> data)
        {
            if (data != null)
            {
                _prescriptionsDifferences = data;
            }

            bool anyData = AnyDifferences();
            if (anyData && !IsProfileSynchronized)
            {
                IsDisPerformSynchronizeEnabled = true;
            }
            else
            {
                IsDisPerformSynchronizeEnabled = false;
            }
        }

        /// <summary>
        /// Same pattern, for vaccinations.
        /// </summary>
        public void OnVaccinationDifferences(List<IDifferenceItemViewModel<VaccinationDataContract>> data)
        {
            if (data != null)
            {
                _vaccinationDifferences = data;
            }

            bool anyData = AnyDifferences();
            if (anyData && !IsProfileSynchronized)
            {
                IsDisPerformSynchronizeEnabled = true;
            }
            else
            {
                IsDisPerformSynchronizeEnabled = false;
            }
        }

        /// <summary>
        /// Packs the profile and every category into one event. Categories with null lists are sent
        /// as empty lists, so the receiver always gets all of them. The event is addressed to the
        /// key of the application's active patient, not to _currentPatient.
        /// </summary>
        private void OnDisPerformSynchronize()
        {
            PatientSyncDisEvent eventToPublish = new PatientSyncDisEvent
            {
                DISProfile = _currentDisProfile,
                PatientDifferences = _patientDifferences ?? new List<PatientCompare>(),
                ClinicalProblemDifferences = _clinicalProblemDifferences ?? new List<IDifferenceItemViewModel<ClinicalInformationItemDataContract>>(),
                MedicalConditionDifferences = _medicalConditionDifferences ?? new List<IDifferenceItemViewModel<ClinicalInformationItemDataContract>>(),
                ObservationDifferences = _observationDifferences ?? new List<IDifferenceItemViewModel<ObservationDataContract>>(),
                VaccinationDifferences = _vaccinationDifferences ?? new List<IDifferenceItemViewModel<VaccinationDataContract>>(),
                ProfessionalServiceDifferences = _professionalServicesDifferences ?? new List<IDifferenceItemViewModel<PatientProfessionalServiceDataContract>>(),
                PrescriptionsDifferences = _prescriptionsDifferences ?? new List<IDifferenceItemViewModel<PrescriptionServiceSummaryDataContract>>()
            };
            EventManager.PublishToKeyIdentifier(eventToPublish, ViewModelFactory.ApplicationContext.ActivePatient.UniqueId);
        }

        #region Language

        /// <summary>
        /// HeaderText and the show-all label come from localized resources, so they are re-raised
        /// when the culture changes.
        /// </summary>
        public override void OnLanguageChange(CultureInfo culture)
        {
            base.OnLanguageChange(culture);
            RaisePropertyChanged(() => HeaderText);
            RaisePropertyChanged(() => ShowAllInformationText);
        }

        #endregion
    }
}
