/*
 * Exposes a prescription list view model that wraps one lazily created prescription service tree
 * view. The private ServiceList getter is the single place that creates the tree, and on that
 * first access it subscribes handlers. Those handlers re-raise each tree event as the matching
 * PrescriptionListViewModelEvent. Nearly every public member simply delegates to that tree.
 * Patient changes, view activation and a global refresh event trigger reloads, and a per-patient
 * flag keeps activation from loading the same patient twice. The framework's navigation overrides
 * always throw, so entry goes through NavigateToPrescriptionList.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Infrastructure.WPF.ViewModelService;
using Infrastructure.DataContract.Workflow;
using Infrastructure.WPF.ViewModelService.Event;
using Infrastructure.Workflow.Client.Interface;
using Unity;
using Pharmacy.Presentation.Container;
using Pharmacy.Presentation.Container.Event.Prescription.Argument;
using Pharmacy.Presentation.DataHandler;
using Pharmacy.Presentation.Module.Prescription.Commands;
using Pharmacy.Presentation.Module.Prescription.HoaGridControl;
using Pharmacy.Presentation.Module.Prescription.Interface.RxList;
using Pharmacy.Presentation.PrismEvent;
using Pharmacy.Presentation.ViewModel;
using Pharmacy.Presentation.ViewModelService.Converter;
using Pharmacy.Presentation.ViewportManager;
using Pharmacy.DataContract.Common;
using Pharmacy.DataContract.Prescription;
using Pharmacy.Presentation.ViewModelService.Navigation;
using Infrastructure.Common.Exception;
using Pharmacy.Common;
using Pharmacy.DataContract.Note;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.TorsaTro;
using Pharmacy.Presentation.Container.Event.Prescription;

namespace Pharmacy.Presentation.Module.Prescription.ViewModels.RxList
{
    [TypeConverter(typeof(ViewModelConverter<PrescriptionListViewModel, IPrescriptionListViewModel>))]
    public class PrescriptionListViewModel : ContainerViewModel, IPrescriptionListViewModel
    {
        /// <summary>
        /// Caches the tree the first time LastPrescriptionServiceList is read; afterwards that
        /// property returns this same instance.
        /// </summary>
        private PrescriptionServiceTreeViewViewModel _lastPrescriptionServiceList;
        /// <summary>
        /// Deferred so the tree and its subscriptions exist only once something first needs the
        /// list.
        /// </summary>
        private readonly Lazy<PrescriptionServiceTreeViewViewModel> _serviceList;
        /// <summary>
        /// True once the list has been loaded for the current patient; a patient change resets it
        /// and activation checks it.
        /// </summary>
        private bool _prescriptionsLoadedForPatient;

        /// <summary>
        ///     here and only here create the ServiceList ViewModel and suscribe to related events
        /// </summary>
        private PrescriptionServiceTreeViewViewModel ServiceList
        {
            get
            {
                // IsValueCreated is false only before the first Value read, and the Value read on
                // the next line creates the tree, so this block subscribes exactly once. Reading
                // _serviceList.Value anywhere else first would skip every subscription.
                if (!_serviceList.IsValueCreated)
                {
                    Subscribe<PrescriptionServiceTreeViewViewModelEvent.RxProfileLoadingEvent>(_serviceList.Value, RxProfileLoadingEvent);
                    Subscribe<PrescriptionServiceTreeViewViewModelEvent.SelectedPrescription>(_serviceList.Value, PrescriptionServiceSelected);
                    Subscribe<PrescriptionServiceTreeViewViewModelEvent.CheckedPrescription>(_serviceList.Value, PrescriptionServiceChecked);
                    Subscribe<PrescriptionServiceTreeViewViewModelEvent.HistoryPrescription>(_serviceList.Value, HistoryPrescriptionToLoad);

                    Subscribe<PrescriptionServiceTreeViewViewModelEvent.ApplyFilterEvent>(_serviceList.Value, PrescriptionListApplyFilter);

                    Subscribe<PrescriptionServiceTreeViewViewModelEvent.MouseOverPrescriptionEvent>(_serviceList.Value, MouseOverPrescriptionList);

                    Subscribe<PrescriptionServiceTreeViewViewModelEvent.MouseOverHoaEvent>(_serviceList.Value, MouseOverHoa);

                    Subscribe<PrescriptionServiceTreeViewViewModelEvent.DisplayDeleteRxEvent>(_serviceList.Value, OnDisplayDeleteRx);

                    Subscribe<PrescriptionServiceTreeViewViewModelEvent.RxAssessComplianceActiveEvent>(_serviceList.Value, OnRxAssessComplianceActiveEvent);
                    
                    Subscribe<PrescriptionServiceTreeViewViewModelEvent.StartConsultationPatientFile>(_serviceList.Value, OnStartConsultationPatientFile);
                }
                return _serviceList.Value;
            }
        }

        private void MouseOverPrescriptionList(PrescriptionServiceTreeViewViewModelEvent.MouseOverPrescriptionEvent mouseOverPrescription)
        {
            // The incoming event is cast to the PrescriptionViewModelEvent type to read its
            // Argument, which throws InvalidCastException if the tree raises another type. The
            // re-raised event names this view model as its source.
            Raise(new PrescriptionListViewModelEvent.MouseOverPrescriptionEvent(this, ((PrescriptionViewModelEvent.MouseOverPrescriptionEvent)mouseOverPrescription).Argument));
        }

        private void MouseOverHoa(PrescriptionServiceTreeViewViewModelEvent.MouseOverHoaEvent mouseOverHoa)
        {
            Raise(new PrescriptionListViewModelEvent.MouseOverHoaEvent(this, ((PrescriptionViewModelEvent.MouseOverHoaEvent)mouseOverHoa).Argument));
        }

        public PrescriptionListViewModel()
            : base(typeof(PrescriptionListViewModel).Name)
        {
            // Only builds the Lazy wrapper; the tree itself is not created yet.
            _serviceList = GetViewModelFactory<PrescriptionServiceTreeViewViewModel>(true);
            // This subscription goes through the global EventManager and is made at construction,
            // independent of whether the tree was ever created.
            EventManager.Subscribe<RefreshPrescriptionServiceListEvent>(RefreshPrescriptionServiceList);
        }

        private void PrescriptionListApplyFilter(PrescriptionServiceTreeViewViewModelEvent.ApplyFilterEvent applyFilterEvent)
        {
            // Keeps the tree's source identifier instead of replacing it with this, unlike the
            // selection and mouse-over forwards.
            Raise(new PrescriptionListViewModelEvent.ApplyFilterEvent(applyFilterEvent.EventSourceIdentifier, applyFilterEvent.Argument));
        }

        private void HistoryPrescriptionToLoad(PrescriptionServiceTreeViewViewModelEvent.HistoryPrescription obj)
        {
            Raise(new PrescriptionListViewModelEvent.HistoryPrescription(obj.EventSourceIdentifier, obj.Argument));
        }

        private void PrescriptionServiceChecked(PrescriptionServiceTreeViewViewModelEvent.CheckedPrescription obj)
        {
            // Both the source identifier and the argument come from the cast event, so the
            // original sender stays visible to listeners.
            Raise(new PrescriptionListViewModelEvent.CheckedPrescription(((PrescriptionViewModelEvent.CheckedPrescription)obj).EventSourceIdentifier, ((PrescriptionViewModelEvent.CheckedPrescription)obj).Argument));
        }

        private void PrescriptionServiceSelected(PrescriptionServiceTreeViewViewModelEvent.SelectedPrescription obj)
        {
            // Re-raised with this as source, so listeners see the list, not the tree, as the
            // sender.
            Raise(new PrescriptionListViewModelEvent.SelectedPrescription(this, obj.Argument));
        }

        private void OnDisplayDeleteRx(PrescriptionServiceTreeViewViewModelEvent.DisplayDeleteRxEvent obj)
        {
            Raise(new PrescriptionListViewModelEvent.DisplayDeleteRxEvent(((PrescriptionViewModelEvent.DisplayDeleteRx)obj).EventSourceIdentifier, ((PrescriptionViewModelEvent.DisplayDeleteRx)obj).Argument));
        }

        private void OnRxAssessComplianceActiveEvent(PrescriptionServiceTreeViewViewModelEvent.RxAssessComplianceActiveEvent obj)
        {
            Raise(new PrescriptionListViewModelEvent.RxAssessComplianceActiveEvent(((PrescriptionViewModelEvent.RxAssessComplianceActiveEvent)obj).EventSourceIdentifier, ((PrescriptionViewModelEvent.RxAssessComplianceActiveEvent)obj).Argument));
        }

        private void OnStartConsultationPatientFile(PrescriptionServiceTreeViewViewModelEvent.StartConsultationPatientFile obj)
        {
            Raise(new PrescriptionListViewModelEvent.StartConsultationPatientFile(obj.EventSourceIdentifier, obj.Argument));
        }
        /// <summary>
        /// The first read goes through ServiceList, creating and subscribing the tree if needed,
        /// and stores it; later reads reuse the cached reference.
        /// </summary>
        public IPrescriptionServiceTreeViewViewModel LastPrescriptionServiceList => _lastPrescriptionServiceList ?? (_lastPrescriptionServiceList = ServiceList);

        public void SetFocusOnSearchRxNumber()
        {
            ServiceList.SetFocusOnSearchRxNumber();
        }

        public void ClearSearchRxNumber()
        {
            ServiceList.ClearSearchRxNumber();
        }

        public ServiceTreeItemViewModel SelectedPrescription()
        {
            return ServiceList.SelectedPrescription;
        }

        public bool NavigateToPrescriptionList(RxListLoadParameters loadingParameters)
        {            
            //Disable Serice treeView refresh every time the Active property is true
            Active = false;
            // Loading stays true and dirty flags are cleared before the tree loads, so the load
            // starts from a clean state.
            Loading = true;
            ClearDirtyFlags();
            // The navigation result is captured while Active is still false; it is returned only
            // after the flags are restored.
            var result = ServiceList.NavigateToRxListWithLoadParameters(loadingParameters);

            Active = true;
            Loading = false;

            //Select the prescription after enabling Active for having prescription with checkbox refresh
            ServiceList.ValidateToSelectPrescription(loadingParameters);

            //Return true if can proceed navigation to the list
            return result;
        }

        public bool IsOnApplyFilters => ServiceList.IsOnApplyFilters;

        public IEnumerable<ServiceTreeItemViewModel> GetPrescriptionServiceRxList()
        {
            return ServiceList.GetPrescriptionServiceRxList();
        }

        public IEnumerable<ServiceTreeItemViewModel> GetMainPrescriptionServiceRxList()
        {
            // Returns the tree's main list property directly rather than calling a filtering
            // method like the neighbouring getters.
            return ServiceList.PrescriptionMainList;
        }

        public IEnumerable<ServiceTreeItemViewModel> GetCurrentVisibleSelectionPrescriptionServiceRxList()
        {
            return ServiceList.GetCurrentVisibleSelectionPrescriptionServiceRxList();
        }

        public IEnumerable<ServiceTreeItemViewModel> GetCopyPrescriptionServiceRxList()
        {
            return ServiceList.GetCopyPrescriptionServiceRxList();
        }

        public void SetSelectedTabIndex(Guid prescriptionIdentifier)
        {
            ServiceList.SetSelectedTabIndex(prescriptionIdentifier);
        }

        public void PrescriptionListSetCheckedPrescriptions(List<KeyValuePair<Guid, bool>> prescriptionServiceUniqueIds)
        {
            ServiceList.SetCheckedPrescriptions(prescriptionServiceUniqueIds);
        }

        public void UpdatePatientPortalQuickRxSelectionAndIcons()
        {
            // The views are refreshed before the quick selection is updated, so the selection
            // works on the refreshed lists.
            ServiceList.RefreshListsView();
            ServiceList.UpdatePatientPortalQuickRxSelection();
        }

        /// <summary>
        /// Show the visual indication of prescription waiting for Patient confirmation.
        /// </summary>        
        public void PrescriptionListOnTorsaTroPatientRequestsChanged(TorsaTroNewRequestRefillDataContract[] torsaTroRequestCollection)
        {
            ServiceList.PrescriptionServiceRxListOnTorsaTroPatientRequestsChanged(torsaTroRequestCollection);
        }

        /// <summary>
        /// Refresh the patient pre-authorized refills strategy from prescription service rx list main list
        /// </summary>
        /// <param name="preAuthorizedRefills"></param>
        public void RefreshPatientPreAuthorizedRefills(PatientPreAuthorizedRefillsDataContract preAuthorizedRefills)
        {
            ServiceList.RefreshPatientPreAuthorizedRefills(preAuthorizedRefills);
        }


        /// <summary>
        /// Refresh the prescription service rx list with the given filter crtieria.
        /// </summary>
        /// <param name="parameters">
        /// Item 1: the prescription filter criteria.
        /// Item 2: flag to temporarily keep the filter criteria set aside and 
        /// using the present PrescriptionServiceRxListView filter set only briefly.
        /// </param>
        public void RefreshPrescriptionServiceRxList(Tuple<PrescriptionFilterDataContract,bool> parameters)
        {
            ServiceList.RefreshPrescriptionServiceRxList(parameters);
        }

        private bool IsPrescriptionWorkflow(IWorkflowDataContext workflow)
        {
            // A null workflow counts as not a prescription workflow. For example, an active
            // CommonMedication workflow returns true, and a null workflow returns false.
            return workflow != null && (workflow.WorkflowType == WorkflowType.Prescription || workflow.WorkflowType == WorkflowType.CommonMedication);
        }

        public override void GetDirtyFlagCollection(DirtyFlagCollectionDataContract compositeCollection)
        {
            // Nothing to do here, since this view don't have any child who support DirtyFlagCollection
        }

        private void OnPatientSelectionChanged()
        {
            // Reset before deciding, so the flag ends true only when this call actually loaded the
            // list.
            _prescriptionsLoadedForPatient = false;
            
            if (IsPrescriptionWorkflow(ViewModelFactory.ApplicationContext.ActiveWorkflow))
            {
                // Loads the new patient's list at once when a prescription or common-medication
                // workflow is active, so a later activation skips the load.
                LastPrescriptionServiceList.Refresh(false, false, true);
                _prescriptionsLoadedForPatient = true;
            }
            else
            {
                // Otherwise listeners first get a selection event with a default-constructed
                // argument, and then the list is emptied.
                Raise(new PrescriptionListViewModelEvent.SelectedPrescription(this, new PrescriptionSelectionArgument()));
                LastPrescriptionServiceList.Clear();
            }
        }

        public void ClearLastPrescriptionServiceList()
        {
            // Same sequence as a patient change outside a prescription workflow: empty selection
            // event first, then clear.
            Raise(new PrescriptionListViewModelEvent.SelectedPrescription(this, new PrescriptionSelectionArgument()));
            LastPrescriptionServiceList.Clear();
        }

        private void RefreshPrescriptionServiceList(RefreshPrescriptionServiceListEvent e)
        {
            // Called for every RefreshPrescriptionServiceListEvent, whatever the patient flag
            // says, and without the third argument used by the patient-load refreshes.
            LastPrescriptionServiceList.Refresh(true, false);
        }

        private void ViewActivate()
        {
            // Loads only if no load has happened since the last patient change. Two activations
            // for the same patient therefore refresh once.
            if (!_prescriptionsLoadedForPatient)
            {
                LastPrescriptionServiceList.Refresh(false, false, true);
                _prescriptionsLoadedForPatient = true;
            }
        }

        private void RxProfileLoadingEvent(PrescriptionServiceTreeViewViewModelEvent.RxProfileLoadingEvent obj)
        {
            Raise(new PrescriptionListViewModelEvent.RxProfileLoadingEvent(this, ((PrescriptionViewModelEvent.RxProfileLoadingEvent)obj).Argument));
        }

        public void IsPrescriptionServicesChecked(PrescriptionServiceListState prescriptionServiceListState)
        {
            // Goes through LastPrescriptionServiceList, so it creates and subscribes the tree if
            // nothing has yet.
            LastPrescriptionServiceList.IsPrescriptionServicesChecked(prescriptionServiceListState);
        }

        protected override bool IsNavigationTarget(NavigationRequestType requestType, ViewParameterCollection parameterCollection)
        {
            // Always throws, whatever the request type; this view model is never a target of the
            // request-based navigation.
            throw new RequestNavigateDeprecatedException(GetType(), requestType.ToString());            
        }

        protected override NavigationResult OnNavigatedTo(NavigationRequestType requestType, ViewParameterCollection parameterCollection)
        {
            // Always throws for the same reason, so navigation must go through
            // NavigateToPrescriptionList.
            throw new RequestNavigateDeprecatedException(GetType(), requestType.ToString());
        }
    }
}
