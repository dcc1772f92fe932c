/*
 * Lets a user find a patient across linked pharmacies, review that patient's prescriptions and
 * import the patient, the prescriptions or both. A SearchInLinkedPharmaciesEvent stores the
 * current patient, prefills the criteria and loads the linked pharmacies through the controller.
 * Search results then fill PatientsList and select the first entry, and selecting a patient either
 * waits for consent or loads its cached prescription summary. Confirming consent fetches the
 * summary, whose prescriptions are split into main, deferred, OTC and reference lists that share
 * the quick selection, date filter and sort state. Import fetches the chosen data, publishes
 * ImportFromLinkedPharmacyEvent and resets everything; each selected patient list item keeps its
 * own detail, summaries and consent flag.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.ServiceModel;
using System.Windows.Data;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.ObjectBuilder2;
using Infrastructure.Common.Enums;
using Infrastructure.Common.Helpers;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Error;
using Infrastructure.DataContract.Helper;
using Pharmacy.DataContract.Common;
using Pharmacy.DataContract.Converter;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.Prescription;
using Pharmacy.DataContract.Prescription.Comparer;
using Pharmacy.DataContract.USS;
using Pharmacy.Presentation.Container;
using Pharmacy.Presentation.Container.Event.Prescription;
using Pharmacy.Presentation.Converter;
using Pharmacy.Presentation.DataHandler;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.PrismEvent;
using Pharmacy.Presentation.Resources;
using Pharmacy.Presentation.ViewModel;
using Pharmacy.Presentation.ViewModelService.Converter;
using Pharmacy.Presentation.Module.Patient.Controllers.Interfaces;
using Pharmacy.Presentation.Module.Patient.Interface;
using Pharmacy.Presentation.Module.Patient.PrismEvents;
using Status = Pharmacy.DataContract.Common.Status;
using PatientSearchLinkedPharmaciesViewModelResources = Pharmacy.Presentation.Module.Patient.ViewModels.Resources.PatientSearchLinkedPharmaciesViewModel;

namespace Pharmacy.Presentation.Module.Patient.ViewModels
{
    /// <summary>
    /// View model behind the linked-pharmacy search screen. Its constructor wires the event
    /// subscriptions, commands, lazy services and filtered list views before the first reset.
    /// </summary>
    [TypeConverter(typeof(ViewModelConverter<PatientSearchLinkedPharmaciesViewModel, IPatientSearchLinkedPharmaciesViewModel>))]
    public class PatientSearchLinkedPharmaciesViewModel : ContainerViewModel, IPatientSearchLinkedPharmaciesViewModel
    {
        #region Constants
        
        /// <summary>
        /// Plays two roles: the number of linked pharmacies at or below which all of them are
        /// checked automatically, and the most pharmacies that may be checked for a search. With 5
        /// linked pharmacies all start checked; with 6 none do, and checking a sixth disables the
        /// search.
        /// </summary>
        private const short MaxNumberOfDefaultSelectedPharmacies = 5;
        /// <summary>
        /// More than this many checked prescriptions disables import: 30 checked is accepted, 31 is
        /// refused and shows MaxNumberOfSelectedRxExceededErrorMessage.
        /// </summary>
        private const short MaxNumberOfSelectedRx = 30;

        #endregion
        
        #region Private fields

        /// <summary>
        /// Prism DelegateCommands re-read their can-execute predicate only when
        /// RaiseCanExecuteChanged is called, so the setters below call it for every value a
        /// predicate reads.
        /// </summary>
        private readonly DelegateCommand _launchSearchCommand;
        private readonly DelegateCommand _resetCommand;
        private readonly DelegateCommand _reloadCommand;
        private readonly DelegateCommand _importCommand;
        private readonly DelegateCommand _cancelCommand;
        private readonly DelegateCommand _consentOkCommand;
        private readonly DelegateCommand _consentCancelCommand;
        private readonly DelegateCommand _resetFiltersCommand;

        /// <summary>
        /// Created on first read by their properties, so the getters never return null.
        /// </summary>
        private ObservableConcurrentCollection<LinkedPharmacyListItemViewModel> _linkedPharmaciesList;
        private ObservableConcurrentCollection<PatientListItemViewModel> _patientsList;

        /// <summary>
        /// The injected factories run on first access of Controller, CdmDataHandler or the preview
        /// property, not when this view model is built.
        /// </summary>
        private readonly Lazy<IPatientSearchLinkedPharmaciesController> _controller;
        private readonly Lazy<IPatientSearchLinkedPharmaciesPrescriptionFilesPreviewViewModel> _patientSearchLinkedPharmaciesPrescriptionFilesPreviewViewModel;
        private readonly Lazy<ICdmDataHandler> _cdmDataHandler;

        /// <summary>
        /// Static, so every instance of this view model shares the comparer. SetDefaultSortOption
        /// and UpdateSort replace it, and UpdateLocalPrescriptionServices and SortList sort with
        /// it; the constructor sets it through LoadSortOptionViewModels before any prescription is
        /// added.
        /// </summary>
        private static PrescriptionServiceSummaryBaseComparer _prescriptionServiceSummaryComparer = null;

        /// <summary>
        /// Patient that started the search, or null when the search runs without one. A loaded
        /// patient prefills the criteria, allows automatic searches and consent matching, requests
        /// prescriptions only on import and requires at least one checked prescription.
        /// </summary>
        protected PatientDataContract CurrentPatient { get; set; }
        protected bool IsPatientLoaded { get { return CurrentPatient != null; } }

        #endregion

        #region Private properties

        /// <summary>
        /// The linked pharmacies shown as checkable items; their checked state decides the search
        /// targets.
        /// </summary>
        public ObservableConcurrentCollection<LinkedPharmacyListItemViewModel> LinkedPharmaciesList
        {
            get { return _linkedPharmaciesList ?? (_linkedPharmaciesList = new ObservableConcurrentCollection<LinkedPharmacyListItemViewModel>()); }
        }

        public ObservableConcurrentCollection<PatientListItemViewModel> PatientsList
        {
            get { return _patientsList ?? (_patientsList = new ObservableConcurrentCollection<PatientListItemViewModel>()); }
        }

        private IPatientSearchLinkedPharmaciesController Controller
        {
            get { return _controller.Value; }
        }

        public IPatientSearchLinkedPharmaciesPrescriptionFilesPreviewViewModel PatientSearchLinkedPharmaciesPrescriptionFilesPreviewViewModel
        {
            get { return _patientSearchLinkedPharmaciesPrescriptionFilesPreviewViewModel.Value; }
        }

        protected ICdmDataHandler CdmDataHandler
        {
            get { return _cdmDataHandler.Value; }
        }

        #endregion

        #region Constructor

        /// <summary>
        /// Class constructor
        /// </summary>
        public PatientSearchLinkedPharmaciesViewModel(Func<IPatientSearchLinkedPharmaciesController> controller,
                                                      Func<ICdmDataHandler> cdmDataHandler,
                                                      Func<IPatientSearchLinkedPharmaciesPrescriptionFilesPreviewViewModel> patientSearchLinkedPharmaciesPrescriptionFilesPreviewViewModel)
            : base(typeof(PatientSearchLinkedPharmaciesViewModel).Name)
        {
            // An inactive application is treated like Cancel: the screen resets and a cancelled
            // import event is published.
            EventManager.Subscribe<SearchInLinkedPharmaciesEvent>(OnSearchInLinkedPharmacies);
            EventManager.Subscribe<LinkedPharmacyCheckedEvent>(OnLinkedPharmacyChecked); 
            EventManager.Subscribe<ApplicationInactiveEvent>(e => CancelExecute());
            EventManager.Subscribe<ShowPrescriptionFilesPreviewEvent>(OnShowPrescriptionFilesPreviewEvent);

            // Cancel, consent cancel and filter reset have no predicate, so they are always
            // enabled.
            _launchSearchCommand = new DelegateCommand(LaunchSearchExecute, LaunchSearchCanExecute);
            _resetCommand = new DelegateCommand(ResetExecute, ResetCanExecute);
            _reloadCommand = new DelegateCommand(ReloadExecute, ReloadCanExecute);
            _importCommand = new DelegateCommand(ImportExecute, ImportCanExecute);
            _cancelCommand = new DelegateCommand(CancelExecute);
            _consentOkCommand = new DelegateCommand(ConsentOkExecute, ConsentOkCanExecute);
            _consentCancelCommand = new DelegateCommand(ConsentCancelExecute);
            _resetFiltersCommand = new DelegateCommand(ResetRxFilters);

            _controller = new Lazy<IPatientSearchLinkedPharmaciesController>(controller);
            _cdmDataHandler = new Lazy<ICdmDataHandler>(cdmDataHandler);
            _patientSearchLinkedPharmaciesPrescriptionFilesPreviewViewModel = new Lazy<IPatientSearchLinkedPharmaciesPrescriptionFilesPreviewViewModel>(patientSearchLinkedPharmaciesPrescriptionFilesPreviewViewModel);
            // Reading the property here creates the preview view model at once and gives it a
            // reference back to this instance.
            PatientSearchLinkedPharmaciesPrescriptionFilesPreviewViewModel.ParentViewModel = this;

            // Built before ResetFields runs, because ResetRxFilters and
            // UpdateQuickRxSelectionShortcut pick the UnselectAll, Default and Custom entries with
            // Single, which throws unless exactly one matching entry exists.
            QuickSelectionOptionsActivation quickSelectionOptionsActivation = ViewModelFactory.ApplicationContext.GetConfiguration<QuickSelectionOptionsActivation>(ConfigurationProperty.QuickSelectionOptionsActivation);
            QuickRxSelectionShortcutEnums = QuickRxSelectionShortcutHelper.GetQuickRxSelectionShortcutsForLinkedPharmacies(quickSelectionOptionsActivation);
            // Must precede ResetFields: ResetRxFilters calls SetDefaultSortOption, which searches
            // SortOptionViewModels.
            LoadSortOptionViewModels();

            // Each list gets its default collection view filtered by VisibleFilter, so items with
            // IsVisible false stay in the list but are hidden; RefreshListsView re-runs the
            // filters after the date filter changes.
            MainListCollectionView = CollectionViewSource.GetDefaultView(PrescriptionMainList);
            MainListCollectionView.Filter = VisibleFilter;

            DeferredListCollectionView = CollectionViewSource.GetDefaultView(PrescriptionDeferredList);
            DeferredListCollectionView.Filter = VisibleFilter;

            OtcListCollectionView = CollectionViewSource.GetDefaultView(PrescriptionOTCList);
            OtcListCollectionView.Filter = VisibleFilter;

            ReferenceListCollectionView = CollectionViewSource.GetDefaultView(PrescriptionReferenceList);
            ReferenceListCollectionView.Filter = VisibleFilter;

            // Runs last, once the shortcuts, sort options and views it relies on exist.
            ResetFields();
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Returns the whole screen to its starting state. IsSearchingByName must be set first
        /// because its setter clears every criterion. The consent flag and detail are written to
        /// the currently selected patient before ResetPatientFields clears the selection, and
        /// ResetRxFields then empties the prescription lists.
        /// </summary>
        private void ResetFields()
        {
            RemoveCommunicationError();
            IsSearchingByName = false;
            SelectDefaultPharmacies();
            IsSearching = false;
            IsConsentReceived = false;
            IsPatientDetailsPanelVisible = false;
            // Overwrites the detail cached on the selected patient, if any, with an empty
            // contract.
            SelectedPatientDetail = new PatientDataContract {Status = new Status()};
            ResetPharmacyTimouts();
            ResetPatientFields();
            ResetRxFields();
        }

        /// <summary>
        /// Called from the IsSearchingByName setter, so every change of search mode clears all
        /// criteria. Each assignment re-evaluates LaunchSearchCommand through its setter.
        /// </summary>
        private void ResetSearchFields()
        {
            SearchLastName = string.Empty;
            SearchFirstName = string.Empty;
            SearchBirthDate = null;
            SearchGender = PersonGender.None;
            SearchPhn = string.Empty;
        }

        /// <summary>
        /// A null SearchResultsCount means no completed search, which keeps HasSearchResults true
        /// so the no-result message stays hidden. Clearing SelectedPatient also runs its setter,
        /// which hides the details panel and clears the prescription fields.
        /// </summary>
        private void ResetPatientFields()
        {
            RemoveCommunicationError();
            SearchResultsCount = null;
            SearchResultsPharmaciesCount = null;
            PatientsList.Clear();
            SelectedPatient = null;
            SelectedPatientSummaryTabIndex = 1;
        }

        /// <summary>
        /// Empties the four prescription lists and their counts; assigning PrescriptionTotalCounts
        /// also raises the visibility, header and found notifications. Forcing a full transfer also
        /// clears NumberOfTransferredRefills through the IsFullTransfer setter.
        /// </summary>
        private void ResetRxFields()
        {
            PrescriptionMainList.Clear();
            PrescriptionDeferredList.Clear();
            PrescriptionOTCList.Clear();
            PrescriptionReferenceList.Clear();

            PrescriptionCounts = new List<PrescriptionCountDataContract>();
            PrescriptionTotalCounts = new List<PrescriptionCountDataContract>();

            ResetRxFilters();
            IsFullTransfer = true;
            ImportAsDeferred = false;
            RaisePropertyChanged(() => IsImportRxOptionsEnabled);
            RaisePropertyChanged(() => MaxNumberOfSelectedRxExceeded);
        }

        /// <summary>
        /// The shortcut setter returns early on an unchanged value, so UnselectAll is selected
        /// first to make sure its unchecking runs; Default then leaves the checks alone and is what
        /// the view shows.
        /// </summary>
        private void ResetRxFilters()
        {
            SelectedQuickRxSelectionShortcut = QuickRxSelectionShortcutEnums.Single(q => q.Value == QuickRxSelectionShortcut.UnselectAll);
            SelectedQuickRxSelectionShortcut = QuickRxSelectionShortcutEnums.Single(q => q.Value == QuickRxSelectionShortcut.Default);
            // SortingOptions.None makes SetDefaultSortOption fall back to the configured default
            // order.
            SetDefaultSortOption(SortingOptions.None);
            // Each date setter re-runs ApplyClientFilters; with either bound null every
            // prescription becomes visible again.
            DateFrom = null; DateTo = null;
        }

        private void ResetPharmacyTimouts()
        {
            // Clears the timeout marks left by the last search before a new search or result set
            // is shown.
            LinkedPharmaciesList.ForEach(ph => ph.PharmacyHasTimeout = false);
        }

        /// <summary>
        /// A PHN wins over the name: the first PHN that is neither null nor blank is used. Given
        /// PHNs of only whitespace and one real number, the real number is searched; given none,
        /// the search switches to name, birth date and gender.
        /// </summary>
        private void PrefillSearchFields(PatientDataContract patient)
        {
            if (patient.PhnCollection != null && patient.PhnCollection.Length > 0)
            {
                PhnDataContract phn = patient.PhnCollection.FirstOrDefault(p => p.Phn != null && p.Phn.Trim() != string.Empty);
                if (phn != null)
                {
                    // The mode is set before the criteria because the IsSearchingByName setter
                    // wipes all criteria; setting it afterwards would erase the values just
                    // copied.
                    IsSearchingByName = false;
                    SearchPhn = phn.Phn;
                    return;
                }
            }
            IsSearchingByName = true;
            SearchLastName = patient.LastName;
            SearchFirstName = patient.FirstName;
            SearchBirthDate = patient.BirthDate;
            SearchGender = patient.Gender;
        }

        /// <summary>
        /// Entry point of the screen. The event's patient may be null; then the criteria stay empty
        /// and no automatic search is launched.
        /// </summary>
        private void OnSearchInLinkedPharmacies(SearchInLinkedPharmaciesEvent e)
        {
            CurrentPatient = e.Patient;
            if (IsPatientLoaded)
            {
                PrefillSearchFields(e.Patient);
            }
            GetLinkedPharmaciesList();
        }

        /// <summary>
        /// With forceReload false and pharmacies already loaded, the list is not fetched again; the
        /// default selection is reapplied and, when it checked all pharmacies and a patient is
        /// loaded, the search starts right away. Otherwise the list is emptied and requested from
        /// the controller.
        /// </summary>
        private void GetLinkedPharmaciesList(bool forceReload = false)
        {
            HasNoLinkedPharmacies = false;

            //if already loaded don't call again
            if (!forceReload && LinkedPharmaciesList != null && LinkedPharmaciesList.Any())
            {
                bool selectPharmaciesBasedOnDefaultRule = SelectDefaultPharmacies();
                if (selectPharmaciesBasedOnDefaultRule && IsPatientLoaded)
                {
                    LaunchSearchExecute();
                }
                return;
            }
            LinkedPharmaciesList.Clear();
            // The lambda carries forceReload into the callback so a reload does not start an
            // automatic search.
            Controller.SearchLinkedPharmacies(new LinkedMembersSearchParamDataContract { ServiceUniqueId = ConstantUniqueIds.UssLinkedPharmacyServiceUniqueId }, r => GetLinkedPharmaciesListCallback(r, forceReload), CommunicationErrorCallback);
        }

        /// <summary>
        /// Fills the linked pharmacy list from the controller's answer; a null or empty answer only
        /// sets HasNoLinkedPharmacies.
        /// </summary>
        private void GetLinkedPharmaciesListCallback(LinkedMembersSearchResultsDataContract results, bool forceReload)
        {
            if (results == null || results.Results == null || !results.Results.Any())
            {
                HasNoLinkedPharmacies = true;
                return;
            }
            using (LinkedPharmaciesList.DeferRefresh())
            {
                // Decided once for the whole list: 4 results are all checked, 7 results are all
                // unchecked.
                bool isChecked = results.Results.Count <= MaxNumberOfDefaultSelectedPharmacies;
                // Pharmacies are shown in name order.
                results.Results.OrderBy(r => r.Name).ForEach(pharmacy => LinkedPharmaciesList.Add(new LinkedPharmacyListItemViewModel(pharmacy, isChecked)));
                // The checked set changed, so the search command must re-read
                // AtLeastOneLinkedPharmacyChecked and the maximum.
                LaunchSearchCommand.RaiseCanExecuteChanged();

                // Automatic search needs a first load, every pharmacy checked by default and a
                // loaded patient.
                if (!forceReload & isChecked && IsPatientLoaded)
                {
                    LaunchSearchExecute();
                }
            }
        }

        /// <summary>
        /// Unchecks every pharmacy, then checks all of them when there are at most
        /// MaxNumberOfDefaultSelectedPharmacies. Returns whether that rule checked them, which
        /// callers use to decide on an automatic search; an empty list also returns true.
        /// </summary>
        private bool SelectDefaultPharmacies()
        {
            //deselect all
            LinkedPharmaciesList.ForEach(p => p.IsChecked = false);

            //select all if the number of pharmacies available is smaller then or equal to the default selected pharmacies
            if (LinkedPharmaciesList != null && LinkedPharmaciesList.Count <= MaxNumberOfDefaultSelectedPharmacies)
            {
                LinkedPharmaciesList.ForEach( p => p.IsChecked = true);
                return true;
            }
            return false;
        }

        private bool AtLeastOneLinkedPharmacyChecked
        {
            get { return LinkedPharmaciesList.Any(p => p.IsChecked); }
        }

        /// <summary>
        /// A pharmacy's checked state changed, so search enablement and the too-many-pharmacies
        /// warning are recomputed.
        /// </summary>
        private void OnLinkedPharmacyChecked(LinkedPharmacyCheckedEvent obj)
        {
            LaunchSearchCommand.RaiseCanExecuteChanged();
            RaisePropertyChanged(() => MaxNumberOfSelectedPharmaciesExceeded);
        }

        /// <summary>
        /// Marks the patient as loading and asks the controller for the patient's summary at its
        /// source pharmacy, sending the current user's tenant name as the requesting pharmacy.
        /// </summary>
        private void GetPatientSummary(Guid patientUniqueId, string patientSourceId)
        {
            IsLoadingPatient = true;
            Controller.GetPatientSummary(
                new GetPatientParamDataContract {
                    PatientUniqueId = patientUniqueId,
                    TargetId = patientSourceId,
                    SourcePharmacyName = ViewModelFactory.UserContextManager.Current.TenantName
                }, 
                GetPatientSummaryCallback, 
                CommunicationErrorCallback);
        }

        /// <summary>
        /// Handles the summary answer. A missing patient empties the detail and shows a warning;
        /// the result is applied only if the selected patient is still the one requested, since the
        /// user may have picked another patient while waiting.
        /// </summary>
        private void GetPatientSummaryCallback(GetPatientSummaryResultDataContract result)
        {
            PatientDataContract patient = result == null ? null : result.Patient;
            if (patient == null)
            {
                SelectedPatientDetail = new PatientDataContract { Status = new Status() };
                DisplayCommunicationError(PatientSearchLinkedPharmaciesViewModelResources.LinkedPharmaciesNotRespondingError, MessageType.Warning);
            }
            else
            {
                RemoveCommunicationError();
            }
            if (SelectedPatient != null && patient != null && SelectedPatient.PatientUniqueId.Equals(patient.UniqueId))
            {
                SelectedPatientDetail = patient;
                // Assigning the summaries runs LoadRxList through the setter, which fills the
                // prescription lists.
                SelectedPatientRxSummaries = result.RxSummary;
            }
            IsLoadingPatient = false;
        }

        /// <summary>
        /// Decides whether a search hit is the patient that started the search by comparing display
        /// strings. In name mode it compares "LastName FirstName", the short date string in the
        /// current culture and the localized gender; in PHN mode it compares the first non-null
        /// PHN, blank or not, with the hit's PHN.
        /// </summary>
        private bool IsSelectedPatientMatchingCurrentPatient(PatientListItemViewModel selectedPatient)
        {
            if (CurrentPatient == null)
            {
                return false;
            }

            if (IsSearchingByName)
            {
                string birthdate = CurrentPatient.BirthDate.HasValue ? CurrentPatient.BirthDate.Value.ToShortDateString() : string.Empty;
                string gender = PersonGenderHelper.GetLocalizeText(CurrentPatient.Gender);
                return string.Format("{0} {1}", CurrentPatient.LastName, CurrentPatient.FirstName) == selectedPatient.PatientName &&
                       birthdate == selectedPatient.PatientBirthDate &&
                       gender == selectedPatient.PatientGender;
            }

            string phn = string.Empty;
            if (CurrentPatient.PhnCollection != null && CurrentPatient.PhnCollection.Length > 0)
            {
                PhnDataContract phnWithNumber = CurrentPatient.PhnCollection.FirstOrDefault(p => p.Phn != null);
                if (phnWithNumber != null)
                {
                    phn = phnWithNumber.Phn;
                }
            }
            return phn == selectedPatient.PatientPhn;
        }

        /// <summary>
        /// Reads the summaries cached on the selected patient and passes them on; a missing summary
        /// object or list passes null.
        /// </summary>
        private void LoadRxList()
        {
            List<PrescriptionServiceSummaryDataContract> summary = null;
            PrescriptionCountDataContract[] count = null;

            if (SelectedPatientRxSummaries != null)
            {
                if (SelectedPatientRxSummaries.PrescriptionServiceSummaries != null)
                {
                    summary = SelectedPatientRxSummaries.PrescriptionServiceSummaries.ToList();
                }
                count = SelectedPatientRxSummaries.PrescriptionCounts;
            }
            LoadRxListCallback(summary, count);
        }

        /// <summary>
        /// Turns the summary rows into tree items, distributes them across the four lists and
        /// installs the server counts. Items are created before the counts are set, so the
        /// placeholder groups added by InsertPrescriptionTotalCounts survive only when no count
        /// array came back.
        /// </summary>
        private void LoadRxListCallback(List<PrescriptionServiceSummaryDataContract> summary, PrescriptionCountDataContract[] count)
        {
            if (summary != null && summary.Any())
            {
                List<ServiceTreeItemViewModel> prescriptionServiceListFromCall = summary.Select(CreateServiceTreeItemViewModel).ToList();
                UpdateLocalPrescriptionServices(prescriptionServiceListFromCall);

            }

            //Update total count
            if (count != null)
            {
                // Both lists are built from the same array, so unfiltered headers read like
                // "(4/4)" until a filter changes the first number.
                PrescriptionCounts = count.ToList();
                PrescriptionTotalCounts = count.ToList();
            }

            // Switches the shortcut to Default or Custom to match the checks just loaded, with the
            // flag lowered so the per-item check events do not repeat that update.
            MustUpdateQuickRxSelectionShortcut = false;
            UpdateQuickRxSelectionShortcut(); //update Quick Rx selection shortcut
            MustUpdateQuickRxSelectionShortcut = true;

            RaiseListsHeaderContentChanged();
            RaiseListsPrescriptionFoundChanged();
            RaiseListVisibilityChanged();
        }

        /// <summary>
        /// Builds one tree item per summary row. Only rows that are neither OTC nor reference are
        /// flagged as transferred. Subscribing to the item's check event routes every check change
        /// to PrescritionServiceChecked, and the item's group is registered in the total counts.
        /// </summary>
        internal ServiceTreeItemViewModel CreateServiceTreeItemViewModel(PrescriptionServiceSummaryDataContract prescriptionServiceSummary)
        {
            var serviceTreeItemViewModel = new ServiceTreeItemViewModel(typeof(ServiceTreeItemViewModel).Name, CdmDataHandler);
            bool isPrescriptionTransferred = prescriptionServiceSummary.Attribute != PrescriptionAttribute.OverTheCounter && prescriptionServiceSummary.Attribute != PrescriptionAttribute.ReferenceRx;
            serviceTreeItemViewModel.SetPrescriptionSummaryData(prescriptionServiceSummary, isPrescriptionTransferred, true);
            Subscribe<ServiceTreeItemViewModelEvent.CheckedPrescription>(serviceTreeItemViewModel, PrescritionServiceChecked);
            InsertPrescriptionTotalCounts(serviceTreeItemViewModel);
            return serviceTreeItemViewModel;
        }

        /// <summary>
        /// Service ids of the checked prescriptions, skipping empty ids; ImportExecute sends them
        /// as the dispenses to import.
        /// </summary>
        private Guid[] SelectedPrescriptionServices
        {
            get
            {
                return
                    AllPrescriptions.Where(
                        vm => !vm.PrescriptionServiceUniqueId.Equals(Guid.Empty) && vm.IsChecked.GetValueOrDefault()).Select
                        (vm => vm.PrescriptionServiceUniqueId).
                        ToArray();
            }
        }

        /// <summary>
        /// Counts checked items that have a prescription id, unlike SelectedPrescriptionServices,
        /// which filters on the service id.
        /// </summary>
        public int CheckedPrescriptions
        {
            get { return AllPrescriptions.Count(vm => !vm.PrescriptionUniqueId.Equals(Guid.Empty) && vm.IsChecked.GetValueOrDefault()); }
        }

        /// <summary>
        /// Runs whenever any prescription item reports a check change. Outside a quick selection
        /// the shortcut follows the user's checks (Custom when any are checked, Default when none).
        /// Unchecking the last item forces a full transfer, which also clears the refill count.
        /// </summary>
        private void PrescritionServiceChecked(ServiceTreeItemViewModelEvent.CheckedPrescription obj)
        {
            if (MustUpdateQuickRxSelectionShortcut)
            {
                UpdateQuickRxSelectionShortcut();
            }

            RaiseCheckedPrescriptionCountsChanged();
            ImportCommand.RaiseCanExecuteChanged();
            RaisePropertyChanged(() => MaxNumberOfSelectedRxExceeded);
            RaisePropertyChanged(() => IsImportRxOptionsEnabled);

            if (CheckedPrescriptions == 0)
            {
                IsFullTransfer = true;
            }
            else
            {
                IsDefaultFieldFocused = true;   // focus on default field when user checks at least one Rx
            }
        }

        private void RaiseCheckedPrescriptionCountsChanged()
        {
            RaisePropertyChanged(() => CheckedPrescriptions);
            RaisePropertyChanged(() => CheckedPrescriptionsInMainList);
            RaisePropertyChanged(() => CheckedPrescriptionsInDeferredList);
            RaisePropertyChanged(() => CheckedPrescriptionsInOTCList);
            RaisePropertyChanged(() => CheckedPrescriptionsInReferenceList);
        }

        /// <summary>
        /// Adds an empty count entry for the item's group when that group is not yet in the total
        /// counts. A missing service date puts the item in Deferred even when it is OTC; reference
        /// prescriptions count under Prescriptions. For example, an OTC item with no service date
        /// registers Deferred.
        /// </summary>
        private void InsertPrescriptionTotalCounts(ServiceTreeItemViewModel serviceTreeItemViewModel)
        {
            PrescriptionSecondLevelGroup prescriptionGroupType = PrescriptionSecondLevelGroup.Prescriptions;
            if (serviceTreeItemViewModel.PrescriptionAttribute == PrescriptionAttribute.OverTheCounter)
                prescriptionGroupType = PrescriptionSecondLevelGroup.OTC;

            if (serviceTreeItemViewModel.ServiceDate == null)
                prescriptionGroupType = PrescriptionSecondLevelGroup.Deferred;

            if (PrescriptionTotalCounts.All(c => c.PrescriptionSecondLevelGroup != prescriptionGroupType))
            {
                var prescriptionCountDataContract = new PrescriptionCountDataContract
                {
                    PrescriptionSecondLevelGroup = prescriptionGroupType
                };

                PrescriptionTotalCounts.Add(prescriptionCountDataContract);
            }
        }

        /// <summary>
        /// Sorts the items with the shared comparer and appends each to its group's list, so each
        /// list keeps the sorted order.
        /// </summary>
        private void UpdateLocalPrescriptionServices(IEnumerable<ServiceTreeItemViewModel> summaryPrescriptionServices)
        {
            List<ServiceTreeItemViewModel> tmpList = summaryPrescriptionServices.ToList();
            tmpList.Sort(new ServiceTreeItemViewModelComparer(_prescriptionServiceSummaryComparer));

            foreach (var summaryPrescriptionService in tmpList)
            {
                GetCollectionBasedOnGroup(summaryPrescriptionService).Add(summaryPrescriptionService);
            }

            RaiseCollectionsChanged();
        }

        /// <summary>
        /// Picks the list by precedence: OTC, then reference, then Deferred when there is no
        /// service date, otherwise Main. An OTC item without a service date therefore lands in the
        /// OTC list.
        /// </summary>
        private ObservableConcurrentCollection<ServiceTreeItemViewModel> GetCollectionBasedOnGroup(ServiceTreeItemViewModel serviceTreeItemViewModel)
        {
            if (serviceTreeItemViewModel.PrescriptionAttribute == PrescriptionAttribute.OverTheCounter)
                return PrescriptionOTCList;

            if (serviceTreeItemViewModel.PrescriptionAttribute == PrescriptionAttribute.ReferenceRx)
                return PrescriptionReferenceList;

            if (serviceTreeItemViewModel.ServiceDate == null)
                return PrescriptionDeferredList;
            return PrescriptionMainList;
        }

        private void RaiseCollectionsChanged()
        {
            RaisePropertyChanged(() => PrescriptionMainList);
            RaisePropertyChanged(() => PrescriptionOTCList);
            RaisePropertyChanged(() => PrescriptionDeferredList);
            RaisePropertyChanged(() => PrescriptionReferenceList);

            // If the current tab has become hidden, the first visible tab is selected instead.
            if (!IsSelectedTabVisible())
            {
                SelectFirstValidTabIndex();
            }

        }

        /// <summary>
        /// Tries the tabs in the order main, deferred, OTC, reference; when none is visible the
        /// current index is left unchanged.
        /// </summary>
        private void SelectFirstValidTabIndex()
        {
            int? selectedTabIndex = null;

            if (PrescriptionMainListVisible)
            {
                selectedTabIndex = MainTabIndex;
            }
            else if (PrescriptionDeferredListVisible)
            {
                selectedTabIndex = DeferredTabIndex;
            }
            else if (PrescriptionOTCListVisible)
            {
                selectedTabIndex =  OTCTabIndex;
            }
            else if (PrescriptionReferenceListVisible)
            {
                selectedTabIndex =  ReferenceTabIndex;
            }

            if (selectedTabIndex != null)
            {
                UpdateSelectedTabIndex((int)selectedTabIndex);
            }
        }


        /// <summary>
        /// Writes the backing field and notifies, doing the same work as the
        /// SelectedRxSummaryTabIndex setter.
        /// </summary>
        private void UpdateSelectedTabIndex(int selectedTabIndex)
        {
            _selectedRxSummaryTabIndex = selectedTabIndex;
            RaisePropertyChanged(() => SelectedRxSummaryTabIndex);
        }

        /// <summary>
        /// True only when the selected tab index names a tab whose list is currently visible; an
        /// index outside 0 to 3 always gives false.
        /// </summary>
        private bool IsSelectedTabVisible()
        {
            if (SelectedRxSummaryTabIndex == MainTabIndex && PrescriptionMainListVisible)
            {
                return true;
            }

            if (SelectedRxSummaryTabIndex == DeferredTabIndex && PrescriptionDeferredListVisible)
            {
                return true;
            }

            if (SelectedRxSummaryTabIndex == OTCTabIndex && PrescriptionOTCListVisible)
            {
                return true;
            }

            if (SelectedRxSummaryTabIndex == ReferenceTabIndex && PrescriptionReferenceListVisible)
            {
                return true;
            }
            return false;
        }
        #endregion

        #region Searching

        /// <summary>
        /// True from LaunchSearchExecute until results or an error arrive. GetPatientsListCallback
        /// drops results when it is false, so answers that arrive after a reset or cancel are
        /// ignored.
        /// </summary>
        private bool _isSearching;

        public bool IsSearching
        {
            get { return _isSearching; }
            set
            {
                _isSearching = value;
                RaisePropertyChanged(() => IsSearching);
                LaunchSearchCommand.RaiseCanExecuteChanged();
                ResetCommand.RaiseCanExecuteChanged();
            }
        }

        public DelegateCommand LaunchSearchCommand { get { return _launchSearchCommand; } }

        /// <summary>
        /// Needs no search in progress and between one and MaxNumberOfDefaultSelectedPharmacies
        /// checked pharmacies. A name search needs both last and first name, with birth date and
        /// gender optional; a PHN search needs only the PHN.
        /// </summary>
        private bool LaunchSearchCanExecute()
        {
            if (IsSearching || !AtLeastOneLinkedPharmacyChecked || MaxNumberOfSelectedPharmaciesExceeded)
            {
                return false;
            }
            if (IsSearchingByName)
            {
                return !string.IsNullOrEmpty(SearchLastName) && !string.IsNullOrEmpty(SearchFirstName);
            }
            return !string.IsNullOrEmpty(SearchPhn);
        }

        /// <summary>
        /// Clears previous hits and timeouts, then searches with trimmed criteria against the
        /// member ids of the checked pharmacies.
        /// </summary>
        private void LaunchSearchExecute()
        {
            ResetPatientFields();
            ResetPharmacyTimouts();
            IsSearching = true;
            Controller.SearchPatient(
                new PatientSearchParamDataContract
                    {
                        FirstName = (SearchFirstName ?? string.Empty).Trim(),
                        LastName = (SearchLastName ?? string.Empty).Trim(),
                        BirthDate = SearchBirthDate,
                        Gender = SearchGender,
                        PHN = SearchPhn.Trim(),
                        Targets = LinkedPharmaciesList.Where(p => p.IsChecked).Select(p => p.MemberId).ToArray()
                    },
                        GetPatientsListCallback, CommunicationErrorCallback);
        }

        /// <summary>
        /// Builds the patient list from the per-pharmacy answers. It updates each checked
        /// pharmacy's state, falls back to the linked pharmacy's name and address when an answer
        /// has no establishment, and selects the first patient to start the consent or summary
        /// flow.
        /// </summary>
        private void GetPatientsListCallback(PatientSearchResultsDataContract results)
        {
            if (!IsSearching)
            {
                return;
            }
            IsSearching = false;
            ResetPharmacyTimouts();

            // An empty or null answer is shown as "pharmacies not responding" rather than "no
            // patient found", and the counts go back to null.
            var searchResultSourceIds = results == null || !results.Any() ? null : results.Select(r => r.SourceId).ToList();
            if (searchResultSourceIds == null || !searchResultSourceIds.Any())
            {
                DisplayCommunicationError(PatientSearchLinkedPharmaciesViewModelResources.LinkedPharmaciesNotRespondingError, MessageType.Warning);
                SearchResultsCount = null;
                SearchResultsPharmaciesCount = null;
                return;
            }
            RemoveCommunicationError();

            // Each hit is paired with the pharmacy that returned it so the list can show where the
            // patient is kept.
            var patients = new List<KeyValuePair<PatientSearchResultBaseDataContract, EstablishmentInfo>>();
            foreach (PatientTenantSearchResultDataContract result in results)
            {
                patients.AddRange(result.Items.Select(p => new KeyValuePair<PatientSearchResultBaseDataContract, EstablishmentInfo>(p, new EstablishmentInfo { SourceId = result.SourceId, Establishment = result.TargetEstablishment})));
            }
            // Counts pharmacies that answered, not patients; SearchResultsHasPharmacyTimeouts
            // compares it with the checked pharmacies.
            SearchResultsPharmaciesCount = results.Count;

            // A pharmacy stays checked only if it answered with an establishment; a pharmacy with
            // no answer at all is marked as timed out. For checked pharmacies A, B and C where A
            // answered with an establishment and B without one, A stays checked, B is unchecked
            // without timeout and C is unchecked with a timeout.
            LinkedPharmaciesList.Where(ph => ph.IsChecked).ForEach (ph =>
                {
                    ph.EstablishmentActive = results.Any(r => r.SourceId == ph.MemberId && r.TargetEstablishment != null);
                    ph.IsChecked = ph.EstablishmentActive;
                    ph.PharmacyHasTimeout = results.All(r => r.SourceId != ph.MemberId);
                }
            );

            // Pharmacies answered but none found the patient: a count of 0 makes HasSearchResults
            // false.
            if (!patients.Any())
            {
                SearchResultsCount = 0;
                return;
            }
            using (PatientsList.DeferRefresh())
            {
                // Hits are sorted by last name, then first name, across all pharmacies.
                patients.OrderBy(r => r.Key.LastName).ThenBy(r => r.Key.FirstName)
                    .ForEach(r =>
                    {
                        LinkedPharmacyListItemViewModel linkedPharmacy = LinkedPharmaciesList.FirstOrDefault(ph => ph.MemberId == r.Value.SourceId);
                        EstablishmentInfo ei = r.Value.Establishment == null ?
                            linkedPharmacy == null ? new EstablishmentInfo() :
                            new EstablishmentInfo()
                            {
                                SourceId = linkedPharmacy.MemberId,
                                Establishment = new EstablishmentDataContract
                                {
                                    Name = linkedPharmacy.PharmacyName,
                                    Address = linkedPharmacy.PharmacyAddress
                                }
                            } : r.Value;
                        PatientsList.Add(new PatientListItemViewModel(r.Key, ei));
                    }
                );
                // With a loaded patient, consent is pre-granted only for hits matching that
                // patient while the patient holds an active external file consultation consent;
                // the SelectedPatient setter then skips the consent panel for them.
                if (CurrentPatient != null)
                {
                    PatientsList.ForEach(
                        pl => pl.IsConsentReceived = IsSelectedPatientMatchingCurrentPatient(pl) && CurrentPatient.IsConsentActive(HardcodedCollections.ExternalFileConsultationConsentType, true, true));
                }
            }
            

            SearchResultsCount = PatientsList.Count;
            if (SearchResultsCount > 0)
            {
                // Selecting runs the SelectedPatient setter, which resets the prescription fields
                // and starts the consent or summary flow.
                SelectedPatient = PatientsList.First();
            }

        }

        #endregion

        #region Reload

        public DelegateCommand ReloadCommand
        {
            get { return _reloadCommand; }
        }

        /// <summary>
        /// Enabled whenever no search is running.
        /// </summary>
        private bool ReloadCanExecute()
        {
            return !IsSearching;
        }

        /// <summary>
        /// Forces a fresh pharmacy list; the reload flag keeps the callback from starting a search.
        /// </summary>
        private void ReloadExecute()
        {
            GetLinkedPharmaciesList(true);
        }

        #endregion

        #region Reset

        public DelegateCommand ResetCommand
        {
            get { return _resetCommand; }
        }

        private bool ResetCanExecute()
        {
            return !IsSearching;
        }

        /// <summary>
        /// Clears criteria, results, prescriptions and errors and reapplies the default pharmacy
        /// selection.
        /// </summary>
        private void ResetExecute()
        {
            ResetFields();
        }

        #endregion

        #region Import

        public DelegateCommand ImportCommand
        {
            get { return _importCommand; }
        }

        /// <summary>
        /// Import needs a fetched patient detail with an id, an active establishment, no load in
        /// progress and no more than MaxNumberOfSelectedRx checked prescriptions. With a loaded
        /// patient at least one prescription must be checked; without one the patient can be
        /// imported alone. A partial transfer also needs a refill count.
        /// </summary>
        private bool ImportCanExecute()
        {
            return SelectedPatientDetail != null &&
                   SelectedPatientDetail.UniqueId != Guid.Empty &&
                   SelectedPatient != null &&
                   SelectedPatient.EstablishmentActive &&
                   !IsLoadingPatient &&
                   (CurrentPatient == null || CheckedPrescriptions > 0) &&
                   !MaxNumberOfSelectedRxExceeded &&
                   (IsFullTransfer || !string.IsNullOrEmpty(NumberOfTransferredRefills));
        }

        /// <summary>
        /// With a loaded patient only prescriptions are requested; otherwise the patient detail is
        /// requested too, along with the checked dispenses.
        /// </summary>
        private void ImportExecute()
        {
            IsLoadingPatient = true;
            RemoveCommunicationError();
            Controller.GetPatientDetail(
                new GetPatientDetailParamDataContract
                    {
                        RxOnly = IsPatientLoaded,
                        TargetId = SelectedPatient.PatientSourceId,
                        PatientUniqueId = SelectedPatient.PatientUniqueId,
                        DispenseUniqueIds = SelectedPrescriptionServices,
                    }, ImportPatientCallback, CommunicationErrorCallback);
        }

        /// <summary>
        /// Publishes the import request built from the fetched data and then resets the screen. A
        /// cleared selection drops the answer, and a null answer shows the not-responding warning.
        /// </summary>
        private void ImportPatientCallback(GetPatientDetailResultDataContract result)
        {
            IsLoadingPatient = false;
            if (SelectedPatient == null)
            {
                return;
            }
            if (result == null)
            {
                DisplayCommunicationError(PatientSearchLinkedPharmaciesViewModelResources.LinkedPharmaciesNotRespondingError, MessageType.Warning);
                return;
            }

            // A loaded patient is not imported again, so only prescriptions travel in the event.
            PatientDataContract patient = IsPatientLoaded ? null : result.Patient;
            PrescriptionServicesDataContract services = result.PrescriptionList;

            EventManager.Publish(new ImportFromLinkedPharmacyEvent
            {
                Cancel = false,
                PatientToImport = patient,
                PrescriptionServices = services,
                TargetId = SelectedPatient.PatientSourceId,
                TargetPatientUniqueId = result.PatientUniqueId,
                CurrentPatientUniqueId = (CurrentPatient == null ? null : (Guid?)CurrentPatient.UniqueId),
                SelectedPatient = SelectedPatientDetail,
                SearchPatientPageSize = (short)Module.Patient.Properties.Settings.Default.PatientSearch_PageSize,
                TargetEstablishment = SelectedPatient.PatientEstablishment,
                IsFullTransfer = IsFullTransfer,
                NumberOfTransferredRefills = NumberOfTransferredRefills,
                ImportAsDeferred = ImportAsDeferred
            });
            
            // Runs only after the event has been published, since the event reads the selected
            // patient and transfer options.
            ResetFields();
        }

        #endregion

        #region Prescription files preview

        private bool _isPrescriptionFilesPreviewVisible;

        /// <summary>
        /// Opens the preview only for a positive Rx number and a selected patient with a source id;
        /// the preview view model loads the files from that pharmacy.
        /// </summary>
        private void OnShowPrescriptionFilesPreviewEvent(ShowPrescriptionFilesPreviewEvent e)
        {
            if (e.RxNumber > 0 && SelectedPatient != null && !string.IsNullOrEmpty(SelectedPatient.PatientSourceId))
            {
                IsPrescriptionFilesPreviewVisible = true;
                PatientSearchLinkedPharmaciesPrescriptionFilesPreviewViewModel.GetPrescriptionFiles(e.RxNumber, SelectedPatient.PatientSourceId);
            }
        }
        /// <summary>
        /// Notifies only on a real change.
        /// </summary>
        public bool IsPrescriptionFilesPreviewVisible
        {
            get
            {
                return _isPrescriptionFilesPreviewVisible;
            }
            set
            {
                if (_isPrescriptionFilesPreviewVisible == value)
                {
                    return;
                }
                _isPrescriptionFilesPreviewVisible = value;
                RaisePropertyChanged(() => IsPrescriptionFilesPreviewVisible);
            }
        }
        #endregion

        #region Cancel

        public DelegateCommand CancelCommand { get { return _cancelCommand; } }

        /// <summary>
        /// Hides the preview, resets everything and publishes a cancelled import so listeners close
        /// the flow.
        /// </summary>
        private void CancelExecute()
        {
            IsPrescriptionFilesPreviewVisible = false;
            ResetFields();
            EventManager.Publish(new ImportFromLinkedPharmacyEvent { Cancel = true });
        }

        #endregion

        #region Patient consent panel

        public DelegateCommand ConsentOkCommand
        {
            get { return _consentOkCommand; }
        }

        /// <summary>
        /// Consent must be given on the selected patient; IsConsentReceived's setter re-evaluates
        /// this.
        /// </summary>
        private bool ConsentOkCanExecute()
        {
            return IsConsentReceived;
        }

        /// <summary>
        /// Shows the details panel and fetches the selected patient's summary; the callback fills
        /// the detail and the prescription lists.
        /// </summary>
        private void ConsentOkExecute()
        {
            RemoveCommunicationError();
            IsPatientDetailsPanelVisible = true;
            GetPatientSummary(SelectedPatient.PatientUniqueId, SelectedPatient.PatientSourceId);
        }

        public DelegateCommand ConsentCancelCommand
        {
            get { return _consentCancelCommand; }
        }

        /// <summary>
        /// Refusing consent resets the whole screen rather than just the selection.
        /// </summary>
        private void ConsentCancelExecute()
        {
            ResetFields();
        }

        #endregion

        #region Reset Rx filters

        public DelegateCommand ResetFiltersCommand
        {
            get { return _resetFiltersCommand; }
        }

        #endregion

        #region Properties

        private bool _hasNoLinkedPharmacies;
        public bool HasNoLinkedPharmacies
        {
            get { return _hasNoLinkedPharmacies; }
            set
            {
                _hasNoLinkedPharmacies = value;
                RaisePropertyChanged(() => HasNoLinkedPharmacies);
            }
        }

        #endregion

        #region Error handling

        private bool _hasCommunicationError;
        private MessageType _communicationErrorType;
        private string _communicationErrorMessage;

        /// <summary>
        /// Any fault ends the search and patient loading, so the busy states clear. Only a fault
        /// carrying an error message sets HasCommunicationError and shows a generic alert; that
        /// detail message is not what the view shows.
        /// </summary>
        private void CommunicationErrorCallback(FaultException<UssJalsavanError> obj)
        {
            IsSearching = false;
            IsLoadingPatient = false;
            HasCommunicationError = obj != null && obj.Detail != null && !string.IsNullOrEmpty(obj.Detail.ErrorMessage);
            if (HasCommunicationError)
            {
                DisplayCommunicationError(PatientSearchLinkedPharmaciesViewModelResources.CommunicationErrorMessage, MessageType.Alert);
            }
        }

        public bool HasCommunicationError
        {
            get { return _hasCommunicationError; }
            set
            {
                _hasCommunicationError = value;
                RaisePropertyChanged(() => HasCommunicationError);
            }
        }

        public MessageType CommunicationErrorType
        {
            get { return _communicationErrorType; }
            set
            {
                _communicationErrorType = value;
                RaisePropertyChanged(() => CommunicationErrorType);
            }
        }

        public string CommunicationErrorMessage
        {
            get { return _communicationErrorMessage; }
            set
            {
                if (_communicationErrorMessage == value)
                {
                    return;
                }
                _communicationErrorMessage = value;
                RaisePropertyChanged(() => CommunicationErrorMessage);
            }
        }

        /// <summary>
        /// An alert replaces any message, while a warning or other type replaces only a non-alert
        /// one. If an alert is on screen and a summary callback then reports a warning, the alert
        /// stays until RemoveCommunicationError.
        /// </summary>
        private void DisplayCommunicationError(string communicationErrorMessage, MessageType communicationErrorType)
        {
            if (communicationErrorType == MessageType.Alert || CommunicationErrorType != MessageType.Alert)
            {
                CommunicationErrorMessage = communicationErrorMessage;
                CommunicationErrorType = communicationErrorType;
            }
        }

        /// <summary>
        /// Resets the message type, which also lets the next warning be shown again.
        /// </summary>
        private void RemoveCommunicationError()
        {
            CommunicationErrorMessage = string.Empty;
            CommunicationErrorType = MessageType.Success;// in order to have no info about the communication status
        }
        #endregion

        #region Search criteria

        private bool _isSearchingByName;

        /// <summary>
        /// Any assignment clears all criteria through ResetSearchFields, even when the mode does
        /// not change.
        /// </summary>
        public bool IsSearchingByName
        {
            get
            {
                return _isSearchingByName;
            }
            set
            {
                _isSearchingByName = value;
                ResetSearchFields();
                RaisePropertyChanged(() => IsSearchingByName);
            }
        }

        private string _searchLastName;

        /// <summary>
        /// The criteria setters ignore unchanged values and otherwise re-evaluate
        /// LaunchSearchCommand.
        /// </summary>
        public string SearchLastName
        {
            get
            {
                return _searchLastName;
            }
            set
            {
                if (_searchLastName == value)
                {
                    return;
                }
                _searchLastName = value;
                RaisePropertyChanged(() => SearchLastName);
                LaunchSearchCommand.RaiseCanExecuteChanged();
            }
        }

        private string _searchFirstName;

        public string SearchFirstName
        {
            get
            {
                return _searchFirstName;
            }
            set
            {
                if (_searchFirstName == value)
                {
                    return;
                }
                _searchFirstName = value;
                RaisePropertyChanged(() => SearchFirstName);
                LaunchSearchCommand.RaiseCanExecuteChanged();
            }
        }

        private DateTime? _searchBirthDate;

        public DateTime? SearchBirthDate
        {
            get
            {
                return _searchBirthDate;
            }
            set
            {
                if (_searchBirthDate == value)
                {
                    return;
                }
                _searchBirthDate = value;
                RaisePropertyChanged(() => SearchBirthDate);
                LaunchSearchCommand.RaiseCanExecuteChanged();
            }
        }

        private ObservableConcurrentCollection<EnumViewModel<PersonGender>> _genders;

        /// <summary>
        /// The gender choices are built once from the enum values with their display converter.
        /// </summary>
        public ObservableConcurrentCollection<EnumViewModel<PersonGender>> Genders
        {
            get
            {
                return _genders ?? (_genders = new ObservableConcurrentCollection<EnumViewModel<PersonGender>>(EnumViewModel<PersonGender>.GetItems(new PersonGenderConverter())));
            }
        }

        private PersonGender _searchGender;

        public PersonGender SearchGender
        {
            get
            {
                return _searchGender;
            }
            set
            {
                if (_searchGender == value)
                {
                    return;
                }
                _searchGender = value;
                RaisePropertyChanged(() => SearchGender);
                LaunchSearchCommand.RaiseCanExecuteChanged();
            }
        }

        private string _searchPhn;

        public string SearchPhn
        {
            get
            {
                return _searchPhn;
            }
            set
            {
                if (_searchPhn == value)
                {
                    return;
                }
                _searchPhn = value;
                RaisePropertyChanged(() => SearchPhn);
                LaunchSearchCommand.RaiseCanExecuteChanged();
            }
        }

        private LinkedPharmacyListItemViewModel _selectedPharmacy;

        public LinkedPharmacyListItemViewModel SelectedPharmacy
        {
            get
            {
                return _selectedPharmacy;
            }
            set
            {
                if (_selectedPharmacy == value)
                {
                    return;
                }
                _selectedPharmacy = value;
                RaisePropertyChanged(() => SelectedPharmacy);
            }
        }

        /// <summary>
        /// True when more pharmacies are checked than MaxNumberOfDefaultSelectedPharmacies;
        /// LaunchSearchCanExecute then refuses to search.
        /// </summary>
        public bool MaxNumberOfSelectedPharmaciesExceeded
        {
            get { return LinkedPharmaciesList == null ? false : LinkedPharmaciesList.Count(l => l.IsChecked) > MaxNumberOfDefaultSelectedPharmacies; }
        }

        public string MaxNumberOfSelectedPharmaciesExceededErrorMessage
        {
            get {return string.Format(PatientSearchLinkedPharmaciesViewModelResources.MaxNumberOfSelectedPharmaciesExceeded, MaxNumberOfDefaultSelectedPharmacies);}
        }

        #endregion

        #region Search results

        private int? _searchResultsCount;

        /// <summary>
        /// Null before a completed search or after an empty answer, 0 when pharmacies answered
        /// without hits, otherwise the number of listed patients.
        /// </summary>
        public int? SearchResultsCount
        {
            get
            {
                return _searchResultsCount;
            }
            set
            {
                if (_searchResultsCount == value)
                {
                    return;
                }
                _searchResultsCount = value;
                RaisePropertyChanged(() => SearchResultsCount);
                RaisePropertyChanged(() => HasSearchResults);
            }
        }

        private int? _searchResultsPharmaciesCount;

        /// <summary>
        /// Number of pharmacies that answered the last search; changes also refresh the timeout
        /// flag and the "answered / checked" text.
        /// </summary>
        public int? SearchResultsPharmaciesCount
        {
            get
            {
                return _searchResultsPharmaciesCount;
            }
            set
            {
                if (_searchResultsPharmaciesCount == value)
                {
                    return;
                }
                _searchResultsPharmaciesCount = value;
                RaisePropertyChanged(() => SearchResultsPharmaciesCount);
                RaisePropertyChanged(() => SearchResultsPharmaciesCountText);
                RaisePropertyChanged(() => SearchResultsHasPharmacyTimeouts);
            }
        }
        /// <summary>
        /// True when fewer pharmacies answered than are checked now, for example 2 answers with 4
        /// checked.
        /// </summary>
        public bool SearchResultsHasPharmacyTimeouts
        {
            get { return SearchResultsPharmaciesCount == null ? false : SearchResultsPharmaciesCount < LinkedPharmaciesList.Count(p => p.IsChecked); }
        }
        /// <summary>
        /// Shows "answered / checked", such as "2 / 4", only when some checked pharmacies did not
        /// answer; otherwise empty.
        /// </summary>
        public string SearchResultsPharmaciesCountText
        {
            get
            {
                int checkedCount = LinkedPharmaciesList.Count(p => p.IsChecked);
                return SearchResultsPharmaciesCount == null || SearchResultsPharmaciesCount >= checkedCount ? 
                            string.Empty : 
                            string.Format(@"{0} / {1}", SearchResultsPharmaciesCount, checkedCount);
            }
        }

        /// <summary>
        /// Null counts as having results, so the empty-state message appears only after a search
        /// that returned 0 patients.
        /// </summary>
        public bool HasSearchResults
        {
            get
            {
                return SearchResultsCount == null || SearchResultsCount.Value > 0;
            }
        }

        private PatientListItemViewModel _selectedPatient;

        /// <summary>
        /// Every real change clears the prescription lists first. A patient without a cached detail
        /// either goes straight to the summary when consent is already granted for a loaded
        /// patient, or shows the consent panel. A patient with a cached detail rebuilds its
        /// prescription lists from the cached summaries at once.
        /// </summary>
        public PatientListItemViewModel SelectedPatient
        {
            get
            {
                return _selectedPatient;
            }
            set
            {
                if (_selectedPatient == value)
                {
                    return;
                }
                _selectedPatient = value;
                ResetRxFields();
                if (_selectedPatient == null)
                {
                    IsPatientDetailsPanelVisible = false;
                }
                else
                {
                    // Resolves the list entry by unique id; First throws if no entry in
                    // PatientsList has that id.
                    PatientListItemViewModel patient = PatientsList.First(p => p.PatientUniqueId.Equals(_selectedPatient.PatientUniqueId));
                    if (patient.Detail == null)
                    {
                        IsPatientDetailsPanelVisible = false;
                        RaisePropertyChanged(() => IsConsentReceived);
                        ConsentOkCommand.RaiseCanExecuteChanged();
                        // Automatic consent applies only when a patient is loaded and the hit was
                        // pre-granted consent in GetPatientsListCallback.
                        if (CurrentPatient != null && ConsentOkCommand.CanExecute())
                        {
                            ConsentOkCommand.Execute();
                        }
                        else
                        {
                            // Without a loaded patient, consent must be confirmed again each time
                            // a patient without a cached detail is selected.
                            IsConsentReceived = false;
                            RaisePropertyChanged(() => IsConsentPanelVisible);
                        }
                    }
                    else
                    {
                        if (_selectedPatient != null)
                        {
                            // Rebuilds the lists from the summaries cached by an earlier
                            // GetPatientSummaryCallback, without another call to the controller.
                            LoadRxList();
                            IsPatientDetailsPanelVisible = true;
                            RaisePropertyChanged(() => SelectedPatientDetail);
                        }
                    }
                }
                RaisePropertyChanged(() => SelectedPatient);
            }
        }

        public bool IsConsentPanelVisible
        {
            get
            {
                return SelectedPatient != null && !IsConsentReceived;
            }
        }
        /// <summary>
        /// Stored on the selected list item, so each patient keeps its own consent; with no
        /// selection the setter does nothing and the getter returns false.
        /// </summary>
        public bool IsConsentReceived
        {
            get
            {
                return SelectedPatient != null && SelectedPatient.IsConsentReceived;
            }
            set
            {
                if (SelectedPatient == null)
                {
                    return;
                }
                SelectedPatient.IsConsentReceived = value;
                RaisePropertyChanged(() => IsConsentReceived);
                ConsentOkCommand.RaiseCanExecuteChanged();
            }
        }

        private bool _isPatientDetailsPanelVisible;
        public bool IsPatientDetailsPanelVisible
        {
            get
            {
                return _isPatientDetailsPanelVisible;
            }
            set
            {
                _isPatientDetailsPanelVisible = value;
                RaisePropertyChanged(() => IsPatientDetailsPanelVisible);
                RaisePropertyChanged(() => IsConsentPanelVisible);
            }
        }

        private bool _isFullTransfer;
        /// <summary>
        /// Setting a full transfer clears the refill count so ImportCanExecute no longer requires
        /// it.
        /// </summary>
        public bool IsFullTransfer
        {
            get
            {
                return _isFullTransfer;
            }
            set
            {
                _isFullTransfer = value;
                if (_isFullTransfer)
                {
                    NumberOfTransferredRefills = null;
                }
                RaisePropertyChanged(() => IsFullTransfer);
                ImportCommand.RaiseCanExecuteChanged();
            }
        }

        private string _numberOfTransferredRefills;
        /// <summary>
        /// Kept as text; ImportCanExecute requires it to be non-empty only for a partial transfer.
        /// </summary>
        public string NumberOfTransferredRefills
        {
            get
            {
                return _numberOfTransferredRefills;
            }
            set
            {
                _numberOfTransferredRefills = value;
                RaisePropertyChanged(() => NumberOfTransferredRefills);
                ImportCommand.RaiseCanExecuteChanged();
            }
        }

        private bool _importAsDeferred;
        public bool ImportAsDeferred
        {
            get
            {
                return _importAsDeferred;
            }
            set
            {
                _importAsDeferred = value;
                RaisePropertyChanged(() => ImportAsDeferred);
            }
        }

        /// <summary>
        /// With no selection the getter returns a fresh empty contract on each read and the
        /// setter's value is discarded; otherwise the detail lives on the selected list item.
        /// </summary>
        public PatientDataContract SelectedPatientDetail
        {
            get
            {
                if (SelectedPatient == null)
                {
                    return new PatientDataContract { Status = new Status() };
                }
                return SelectedPatient.Detail;
            }
            set
            {
                if (SelectedPatient != null)
                {
                    SelectedPatient.Detail = value;
                }
                RaisePropertyChanged(() => SelectedPatientDetail);
                ImportCommand.RaiseCanExecuteChanged();
            }
        }

        /// <summary>
        /// Every assignment rebuilds the prescription lists through LoadRxList, even when there is
        /// no selected patient to store the value on.
        /// </summary>
        public PrescriptionServiceCompleteSummaryListDataContract SelectedPatientRxSummaries
        {
            get
            {
                return SelectedPatient == null ? null : SelectedPatient.RxSummaries;
            }
            set
            {
                if (SelectedPatient != null)
                {
                    SelectedPatient.RxSummaries = value;
                }
                RaisePropertyChanged(() => SelectedPatientRxSummaries);
                LoadRxList();
            }
        }

        private bool _isLoadingPatient;//to facilitate the restore of the ProgressBar for the Patients Rx list
        /// <summary>
        /// Also refreshes the found flags, which count loading as found so no empty-list message
        /// appears while a summary is loading, and re-evaluates ImportCommand.
        /// </summary>
        public bool IsLoadingPatient
        {
            get
            {
                return _isLoadingPatient;
            }
            set
            {
                _isLoadingPatient = value;
                RaisePropertyChanged(() => IsLoadingPatient);
                RaisePropertyChanged(() => PrescriptionsFound);
                RaiseListsPrescriptionFoundChanged();
                
                _importCommand.RaiseCanExecuteChanged();
            }
        }

        private int _selectedPatientSummaryTabIndex;

        public int SelectedPatientSummaryTabIndex
        {
            get { return _selectedPatientSummaryTabIndex; }
            set
            {
                _selectedPatientSummaryTabIndex = value;
                RaisePropertyChanged(() => SelectedPatientSummaryTabIndex);
            }
        }

        #endregion

        #region Quick Rx selection

        public ObservableConcurrentCollection<QuickRxSelectionShortcutModel> QuickRxSelectionShortcutEnums { get; set; }
        /// <summary>
        /// Refreshes the localized labels of the quick selection and sort choices on a language
        /// change.
        /// </summary>
        public override void OnLanguageChange(CultureInfo culture)
        {
            base.OnLanguageChange(culture);
            EnumViewModel<QuickRxSelectionShortcut>.RefreshLocalization(QuickRxSelectionShortcutEnums);
            EnumViewModel<SortingOptions>.RefreshLocalization(SortOptionViewModels);
        }

        private QuickRxSelectionShortcutModel _selectedQuickRxSelectionShortcut;
        /// <summary>
        /// Applying a shortcut checks or unchecks many items; lowering
        /// MustUpdateQuickRxSelectionShortcut during that keeps each item's check event from
        /// switching the shortcut to Custom mid-way.
        /// </summary>
        public QuickRxSelectionShortcutModel SelectedQuickRxSelectionShortcut
        {
            get
            {
                return _selectedQuickRxSelectionShortcut;
            }
            set
            {
                if (value == _selectedQuickRxSelectionShortcut)
                {
                    return;
                }

                _selectedQuickRxSelectionShortcut = value;

                if (_selectedQuickRxSelectionShortcut != null)
                {
                    MustUpdateQuickRxSelectionShortcut = false;
                    ProcessPatientPrescriptionPreselectionLogic();
                    MustUpdateQuickRxSelectionShortcut = true;
                }

                RaisePropertyChanged(() => SelectedQuickRxSelectionShortcut);
            }
        }

        /// <summary>
        /// When false, PrescritionServiceChecked leaves the shortcut as it is; raised again after
        /// each automatic selection.
        /// </summary>
        private bool MustUpdateQuickRxSelectionShortcut { get; set; }

        /// <summary>
        /// The shortcut shows Default when nothing is checked and Custom otherwise.
        /// </summary>
        private void UpdateQuickRxSelectionShortcut()
        {
            if (CheckedPrescriptions <= 0)
            {
                SelectedQuickRxSelectionShortcut = QuickRxSelectionShortcutEnums.Single(q => q.Value == QuickRxSelectionShortcut.Default);
            }
            else
            {
                SelectedQuickRxSelectionShortcut = QuickRxSelectionShortcutEnums.Single(q => q.Value == QuickRxSelectionShortcut.Custom);
            }
        }

        /// <summary>
        /// SelectAll checks visible items and unchecks hidden ones. ActivePrescriptions and
        /// CurrentDay check visible, non-deleted batch items whose summary is relevant, passing
        /// true to IsRelevant only for CurrentDay, and uncheck the rest. UnselectAll unchecks only
        /// checked items. Default and Custom change nothing, and any other value throws.
        /// </summary>
        private void ProcessPatientPrescriptionPreselectionLogic()
        {
            QuickRxSelectionShortcut selectedQuickRxSelectionShortcut = SelectedQuickRxSelectionShortcut.Value;

            switch (selectedQuickRxSelectionShortcut)
            {
                case QuickRxSelectionShortcut.SelectAll:

                    AllPrescriptions.ForEach(p => p.SetIsCheckedViaAutomaticSelection(p.IsVisible));
                    break;

                case QuickRxSelectionShortcut.ActivePrescriptions:
                case QuickRxSelectionShortcut.CurrentDay:

                    AllPrescriptions.ForEach(p => p.SetIsCheckedViaAutomaticSelection((p.IsInBatch && p.PrescriptionServiceSummary.IsRelevant(selectedQuickRxSelectionShortcut == QuickRxSelectionShortcut.CurrentDay) && !p.IsDeleted && p.IsVisible)));
                    break;

                case QuickRxSelectionShortcut.UnselectAll:

                    AllPrescriptions.ForEach(p =>
                                                 {
                                                    if (p.IsChecked.GetValueOrDefault())
                                                    {
                                                        p.SetIsCheckedViaAutomaticSelection(false);
                                                    }
                                                 });
                    break;

                case QuickRxSelectionShortcut.Default:
                case QuickRxSelectionShortcut.Custom:
                    return;
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        #endregion

        #region Filter by dates

        private DateTime? _dateFrom;
        private DateTime? _dateTo;

        /// <summary>
        /// Each date change re-applies the filter at once, including the unchecking of hidden
        /// items.
        /// </summary>
        public DateTime? DateFrom
        {
            get
            {
                return _dateFrom;
            }

            set
            {
                _dateFrom = value;
                RaisePropertyChanged(() => DateFrom);
                ApplyClientFilters();
            }
        }

        public DateTime? DateTo
        {
            get
            {
                return _dateTo;
            }

            set
            {
                _dateTo = value;
                RaisePropertyChanged(() => DateTo);
                ApplyClientFilters();
            }
        }

        /// <summary>
        /// Marks each item visible or hidden by the date filter, unchecks hidden items so they
        /// cannot be imported, refreshes the filtered views and recomputes headers and found flags.
        /// </summary>
        private void ApplyClientFilters()
        {
            List<ServiceTreeItemViewModel> allPrescriptions = AllPrescriptions.ToList();

            List<ServiceTreeItemViewModel> visiblePrescriptions = allPrescriptions.FindAll(ApplyDatesFilter);

            foreach (ServiceTreeItemViewModel prescription in allPrescriptions)
            {
                prescription.IsVisible = visiblePrescriptions.Contains(prescription);
            }

            ClearCheckedItems();
            RefreshListsView();
            RaiseListsHeaderContentChanged();
            RaiseListsPrescriptionFoundChanged();
        }

        /// <summary>
        /// Filters only when both bounds are set and From is not after To; otherwise every item
        /// passes. Items with a service date are compared by that date, deferred items by the
        /// written date, and both bounds are inclusive, so with bounds on the same day and no time
        /// part an item from that day passes.
        /// </summary>
        bool ApplyDatesFilter(ServiceTreeItemViewModel ls)
        {
            if (DateFrom != null && DateTo != null && DateFrom <= DateTo)
            {
                if ((ls.ServiceDate != null && DateFrom <= ls.ServiceDate.Value.Date && DateTo >= ls.ServiceDate.Value.Date) ||
                    (ls.ServiceDate == null && DateFrom <= ls.WrittenDate.Date && DateTo >= ls.WrittenDate.Date))
                {
                    return true;
                }
            }
            else return true;

            return false;
        }

        /// <summary>
        /// Unchecks every hidden item that is checked, then refreshes the checked counts.
        /// </summary>
        public void ClearCheckedItems()
        {
            foreach (ServiceTreeItemViewModel ls in AllPrescriptions)
            {
                if (!ls.IsVisible)
                {
                    if (ls.IsChecked.GetValueOrDefault())
                    {
                        ls.IsChecked = false;
                    }
                }
            }
            RaiseCheckedPrescriptionCountsChanged();
        }

        /// <summary>
        /// Re-runs VisibleFilter on all four views so IsVisible changes show up.
        /// </summary>
        private void RefreshListsView()
        {
            MainListCollectionView.Refresh();
            DeferredListCollectionView.Refresh();
            OtcListCollectionView.Refresh();
            ReferenceListCollectionView.Refresh();
        }

        #endregion

        #region Sorting

        public ObservableConcurrentCollection<EnumViewModel<SortingOptions>> SortOptionViewModels { get; set; }

        private EnumViewModel<SortingOptions> _selectedSortOption;
        /// <summary>
        /// A new non-null choice replaces the shared comparer and re-sorts all lists; choosing the
        /// same instance again does nothing.
        /// </summary>
        public EnumViewModel<SortingOptions> SelectedSortOption
        {
            get
            {
                return _selectedSortOption;
            }

            set
            {
                if (value == _selectedSortOption)
                {
                    return;
                }

                _selectedSortOption = value;
                if (_selectedSortOption != null)
                {
                    UpdateSort(_selectedSortOption.Value); //update sort
                }
                RaisePropertyChanged(() => SelectedSortOption);
                RaisePropertyChanged(() => IsSortLabelVisible);
                RaisePropertyChanged(() => SortLabelText);
            }
        }


        /// <summary>
        /// The activated options come from a configured bit mask, with the default order ORed in so
        /// it is always offered. With A and B activated and C as default, A, B and C are listed;
        /// HasFlag on a zero value is always true, so a None entry in the values passes.
        /// </summary>
        private void LoadSortOptionViewModels()
        {
            var values = EnumViewModel<SortingOptions>.GetItems(EnumHelper<SortingOptions>.GetValues());

            //activated sort options
            var sortingOptionActivated = ViewModelFactory.ApplicationContext.GetConfiguration<int>(ConfigurationProperty.RxSortingOptionsActivation);
            var defaultSortingOptions = ViewModelFactory.ApplicationContext.GetConfiguration<SortingOptions>(ConfigurationProperty.RxDefaultSortingOrder);
            sortingOptionActivated |= (int)defaultSortingOptions;

            SortOptionViewModels = new ObservableConcurrentCollection<EnumViewModel<SortingOptions>>(values.Where(i => ((SortingOptions)sortingOptionActivated).HasFlag(i.Value)));

            SetDefaultSortOption(defaultSortingOptions);
        }

        /// <summary>
        /// None falls back to the configured default order. The comparer is set directly, and
        /// assigning SelectedSortOption re-sorts only when that option differs from the current
        /// one.
        /// </summary>
        private void SetDefaultSortOption(SortingOptions defaultSortOption = SortingOptions.None)
        {
            var defaultOption = defaultSortOption != SortingOptions.None ?
                                    defaultSortOption :
                                    ViewModelFactory.ApplicationContext.GetConfiguration<SortingOptions>(ConfigurationProperty.RxDefaultSortingOrder);

            var converter = new SortOptionsConverter();
            _prescriptionServiceSummaryComparer = converter.ConvertToComparer(defaultOption);

            SelectedSortOption = SortOptionViewModels.FirstOrDefault(i => i.Value == defaultOption);

            RaisePropertyChanged(() => SortOptionViewModels);
        }

        /// <summary>
        /// Visible only when the chosen order differs from the configured default.
        /// </summary>
        public bool IsSortLabelVisible
        {
            get { return SelectedSortOption != null && SelectedSortOption.Value != ViewModelFactory.ApplicationContext.GetConfiguration<SortingOptions>
                                                                                                        (ConfigurationProperty.RxDefaultSortingOrder); }
        }

        public string SortLabelText
        {
            get
            {
                string sortLabelText;
                sortLabelText = SelectedSortOption != null ? EnumHelper<SortingOptions>.GetStringDataContract(SelectedSortOption.Value).Current : string.Empty;
                return string.Format(Global.SortedBy, sortLabelText);
            }
        }

        private void UpdateSort(SortingOptions sortingOption)
        {
            var converter = new SortOptionsConverter();
            _prescriptionServiceSummaryComparer = converter.ConvertToComparer(sortingOption);
            SortList();
        }

        /// <summary>
        /// Takes a snapshot of all items before clearing the lists, then re-distributes them;
        /// UpdateLocalPrescriptionServices sorts the snapshot again with the same comparer.
        /// </summary>
        private void SortList()
        {
            List<ServiceTreeItemViewModel> sorterdList = AllPrescriptions.ToList();
            sorterdList.Sort(new ServiceTreeItemViewModelComparer(_prescriptionServiceSummaryComparer));
            PrescriptionMainList.Clear();
            PrescriptionDeferredList.Clear();
            PrescriptionOTCList.Clear();
            PrescriptionReferenceList.Clear();

            UpdateLocalPrescriptionServices(sorterdList);
            RaiseListsHeaderContentChanged();
            RaiseListVisibilityChanged();
        }

        #endregion

        #region Prescription Lists

        /// <summary>
        /// PrescriptionCounts holds the counts shown before the slash in headers when nothing is
        /// hidden; PrescriptionTotalCounts holds the totals after the slash and decides tab
        /// visibility.
        /// </summary>
        private List<PrescriptionCountDataContract> _prescriptionCounts;
        private List<PrescriptionCountDataContract> _prescriptionTotalCounts;
        private ObservableConcurrentCollection<ServiceTreeItemViewModel> _prescriptionMainList;
        private ObservableConcurrentCollection<ServiceTreeItemViewModel> _prescriptionDeferredList;
        private ObservableConcurrentCollection<ServiceTreeItemViewModel> _prescriptionOTCList;
        private ObservableConcurrentCollection<ServiceTreeItemViewModel> _prescriptionReferenceList;

        /// <summary>
        /// These indices must match the tab order in the view; SelectFirstValidTabIndex and
        /// IsSelectedTabVisible rely on them.
        /// </summary>
        public int MainTabIndex { get { return 0; } }
        public int DeferredTabIndex { get { return 1; } }
        public int OTCTabIndex { get { return 2; } }
        public int ReferenceTabIndex { get { return 3; } }

        private int _selectedRxSummaryTabIndex;

        public int SelectedRxSummaryTabIndex
        {
            get { return _selectedRxSummaryTabIndex; }
            set
            {
                _selectedRxSummaryTabIndex = value;
                RaisePropertyChanged(() => SelectedRxSummaryTabIndex);
            }
        }

        public List<PrescriptionCountDataContract> PrescriptionCounts
        {
            get { return _prescriptionCounts ?? (_prescriptionCounts = new List<PrescriptionCountDataContract>()); }
            set { _prescriptionCounts = value; }
        }

        /// <summary>
        /// Assigning a new list raises the count, visibility, header and found notifications; Add
        /// calls on the existing list raise nothing.
        /// </summary>
        public List<PrescriptionCountDataContract> PrescriptionTotalCounts
        {
            get
            {
                return _prescriptionTotalCounts ?? (_prescriptionTotalCounts = new List<PrescriptionCountDataContract>());
            }
            set
            {
                _prescriptionTotalCounts = value;
                RaiseCountChanged();
            }
        }

        /// <summary>
        /// True while loading or when any group reports a positive count.
        /// </summary>
        public bool PrescriptionsFound
        {
            get
            {
                return IsLoadingPatient || PrescriptionTotalCounts.Any(x => x.Count > 0);
            }
        }

        private void RaiseCountChanged()
        {
            RaisePropertyChanged(() => PrescriptionTotalCounts);
            RaisePropertyChanged(() => PrescriptionsFound);

            RaiseListVisibilityChanged();
            RaiseListsHeaderContentChanged();
            RaiseListsPrescriptionFoundChanged();
        }

        private void RaiseListsHeaderContentChanged()
        {
             RaisePropertyChanged(() => PrescriptionMainListHeaderCount);
             RaisePropertyChanged(() => PrescriptionDeferredListHeaderCount);
             RaisePropertyChanged(() => PrescriptionOTCListHeaderCount);
             RaisePropertyChanged(() => PrescriptionReferenceListHeaderCount);
        }

        private void RaiseListsPrescriptionFoundChanged()
        {
            RaisePropertyChanged(() => PrescriptionsFoundInMainList);
            RaisePropertyChanged(() => PrescriptionsFoundInDeferredList);
            RaisePropertyChanged(() => PrescriptionsFoundInOTCList);
            RaisePropertyChanged(() => PrescriptionsFoundInReferenceList);
        }

        private void RaiseListVisibilityChanged()
        {
            RaisePropertyChanged(() => PrescriptionMainListVisible);
            RaisePropertyChanged(() => PrescriptionDeferredListVisible);
            RaisePropertyChanged(() => PrescriptionOTCListVisible);
            RaisePropertyChanged(() => PrescriptionReferenceListVisible);

            if (!IsSelectedTabVisible())
            {
                SelectFirstValidTabIndex();
            }
        }

        /// <summary>
        /// Returns "(shown/total)" for a group whose total is positive, and empty otherwise. A
        /// hidden item in any list switches every header to counting visible, non-deleted items: 8
        /// total with 3 visible reads "(3/8)". A group absent from PrescriptionCounts shows 0.
        /// </summary>
        private string GetFormattedListHeader(IEnumerable<ServiceTreeItemViewModel> collection, PrescriptionSecondLevelGroup level)
        {
            if (PrescriptionTotalCounts.Any())
            {
                PrescriptionCountDataContract displayCount;

                if (!IsFilteredItems())
                {
                    displayCount =
                        PrescriptionCounts.FirstOrDefault(p => p.PrescriptionSecondLevelGroup == level);
                }
                else
                {
                    displayCount = new PrescriptionCountDataContract { Count = collection.Count(i => !i.IsDeleted && i.IsVisible)};
                }

                var totalCount = PrescriptionTotalCounts.FirstOrDefault(p => p.PrescriptionSecondLevelGroup == level);
                if (totalCount != null && totalCount.Count > 0)
                {
                    return string.Format("({0}/{1})", displayCount == null ? 0 : displayCount.Count, totalCount.Count);
                }
            }
            return string.Empty;
        }

        private bool IsFilteredItems()
        {
            return AllPrescriptions.Any(ls => ls.IsVisible == false);
        }

        /// <summary>
        /// Non-prescription items are always shown; prescription items follow IsVisible.
        /// </summary>
        private bool VisibleFilter(object item)
        {
            var childVm = item as ServiceTreeItemViewModel;
            if (childVm == null) return true;

            return childVm.IsVisible;
        }



        public ICollectionView MainListCollectionView { get; set; }
        public ObservableConcurrentCollection<ServiceTreeItemViewModel> PrescriptionMainList
        {
            get
            {
                return _prescriptionMainList ?? (_prescriptionMainList = new ObservableConcurrentCollection<ServiceTreeItemViewModel>());
            }
        }
        public string PrescriptionMainListHeaderCount
        {
            get { return GetFormattedListHeader(PrescriptionMainList, PrescriptionSecondLevelGroup.Prescriptions); }
        }
        /// <summary>
        /// The main tab is shown by default. It hides only when prescriptions exist, no positive
        /// Prescriptions count was reported and the main list is empty.
        /// </summary>
        public bool PrescriptionMainListVisible
        {
            get
            {
                if (AllPrescriptions.Any())
                {
                    if (!PrescriptionTotalCounts.Any(t => t.PrescriptionSecondLevelGroup == PrescriptionSecondLevelGroup.Prescriptions && t.Count > 0))
                    {
                        return PrescriptionMainList.Any();
                    }
                }
                return true;
            }
        }
        public int CheckedPrescriptionsInMainList { get { return CheckedPrescriptionsInList(PrescriptionMainList); } }
        /// <summary>
        /// True while loading or when nothing was found at all, leaving the global empty state to
        /// the screen; otherwise true only if an item in this list is visible.
        /// </summary>
        public bool PrescriptionsFoundInMainList
        {
            get
            {
                bool haveVisibleItems = PrescriptionMainList.Any(i => i.IsVisible);

                return (IsLoadingPatient || !PrescriptionsFound) || haveVisibleItems;
            }
        }


        public ICollectionView DeferredListCollectionView { get; set; }
        public ObservableConcurrentCollection<ServiceTreeItemViewModel> PrescriptionDeferredList
        {
            get
            {
                return _prescriptionDeferredList ?? (_prescriptionDeferredList = new ObservableConcurrentCollection<ServiceTreeItemViewModel>());
            }
        }
        public string PrescriptionDeferredListHeaderCount
        {
            get { return GetFormattedListHeader(PrescriptionDeferredList, PrescriptionSecondLevelGroup.Deferred); }
        }
        /// <summary>
        /// Shown only when the server reported deferred prescriptions or the list holds items.
        /// </summary>
        public bool PrescriptionDeferredListVisible
        {
            get { return PrescriptionTotalCounts.Any(t => t.PrescriptionSecondLevelGroup == PrescriptionSecondLevelGroup.Deferred && t.Count > 0) || PrescriptionDeferredList.Any(); }
        }
        public int CheckedPrescriptionsInDeferredList { get { return CheckedPrescriptionsInList(PrescriptionDeferredList); } }

        public bool PrescriptionsFoundInDeferredList
        {
            get
            {
                bool haveVisibleItems = PrescriptionDeferredList.Any(i => i.IsVisible);

                return (IsLoadingPatient || !PrescriptionsFound) || haveVisibleItems;
            }
        }


        public ICollectionView OtcListCollectionView { get; set; }
        public ObservableConcurrentCollection<ServiceTreeItemViewModel> PrescriptionOTCList
        {
            get
            {
                return _prescriptionOTCList ?? (_prescriptionOTCList = new ObservableConcurrentCollection<ServiceTreeItemViewModel>());
            }
        }
        public string PrescriptionOTCListHeaderCount
        {
            get { return GetFormattedListHeader(PrescriptionOTCList, PrescriptionSecondLevelGroup.OTC); }
        }
        public bool PrescriptionOTCListVisible
        {
            get { return PrescriptionTotalCounts.Any(t => t.PrescriptionSecondLevelGroup == PrescriptionSecondLevelGroup.OTC && t.Count > 0) || PrescriptionOTCList.Any(); }
        }
        public int CheckedPrescriptionsInOTCList { get { return CheckedPrescriptionsInList(PrescriptionOTCList); } }

        public bool PrescriptionsFoundInOTCList
        {
            get
            {
                bool haveVisibleItems = PrescriptionOTCList.Any(i => i.IsVisible);

                return (IsLoadingPatient || !PrescriptionsFound) || haveVisibleItems;
            }
        }


        /// <summary>
        /// Counts checked items whatever their ids, unlike CheckedPrescriptions.
        /// </summary>
        private static int CheckedPrescriptionsInList(IEnumerable<ServiceTreeItemViewModel> list)
        {
            return list.Count(vm => vm.IsChecked.GetValueOrDefault());
        }


        public ICollectionView ReferenceListCollectionView { get; set; }
        public ObservableConcurrentCollection<ServiceTreeItemViewModel> PrescriptionReferenceList
        {
            get
            {
                return _prescriptionReferenceList ?? (_prescriptionReferenceList = new ObservableConcurrentCollection<ServiceTreeItemViewModel>());
            }
        }
        public string PrescriptionReferenceListHeaderCount
        {
            get { return GetFormattedListHeader(PrescriptionReferenceList, PrescriptionSecondLevelGroup.Reference); }
        }
        public bool PrescriptionReferenceListVisible
        {
            get { return PrescriptionTotalCounts.Any(t => t.PrescriptionSecondLevelGroup == PrescriptionSecondLevelGroup.Reference && t.Count > 0) || PrescriptionReferenceList.Any(); }
        }
        public int CheckedPrescriptionsInReferenceList { get { return CheckedPrescriptionsInList(PrescriptionReferenceList); } }

        public bool PrescriptionsFoundInReferenceList
        {
            get
            {
                bool haveVisibleItems = PrescriptionReferenceList.Any(i => i.IsVisible);

                return (IsLoadingPatient || !PrescriptionsFound) || haveVisibleItems;
            }
        }

        /// <summary>
        /// A lazy concatenation in the order main, deferred, OTC, reference, re-read on each
        /// enumeration; callers that change the lists take a ToList snapshot first.
        /// </summary>
        public IEnumerable<ServiceTreeItemViewModel> AllPrescriptions
        {
            get
            {
                return PrescriptionMainList.Concat(PrescriptionDeferredList).Concat(PrescriptionOTCList).Concat(PrescriptionReferenceList);
            }
        }

        public bool MaxNumberOfSelectedRxExceeded
        {
            get { return CheckedPrescriptions > MaxNumberOfSelectedRx;}
        }

        public string MaxNumberOfSelectedRxExceededErrorMessage
        {
            get { return string.Format(PatientSearchLinkedPharmaciesViewModelResources.MaxNumberOfSelectedRxExceeded, MaxNumberOfSelectedRx); }
        }

        /// <summary>
        /// The transfer options apply only once at least one prescription is checked.
        /// </summary>
        public bool IsImportRxOptionsEnabled
        {
            get { return CheckedPrescriptions > 0;}
        }

        private bool _isDefaultFieldFocused;
        /// <summary>
        /// Set true when the user checks a prescription; notifies only on a change.
        /// </summary>
        public bool IsDefaultFieldFocused
        {
            get
            {
                return _isDefaultFieldFocused;
            }
            set
            {
                if (value == _isDefaultFieldFocused)
                {
                    return;
                }
                _isDefaultFieldFocused = value;
                RaisePropertyChanged(() => IsDefaultFieldFocused);
            }
        }

        #endregion
    }
}
