/*
 * Shared base for the province-specific prescription-list filter view models: it holds the DIS
 * display option and, once a subclass calls RegisterEventsForProvince, reacts to filter events on
 * the event manager. When a filter is shown, it reads the saved query from the active workflow
 * context and hands it to the subclass to fill the UI. When a region filter is applied, the
 * subclass validates it, the subclass builds the query, consult prescription workflows are closed,
 * and the query is stored on the patient-search workflow context under a fixed key.
 * QueryInProgress and QueryFinished are hooks around that search, and the helper and workflow
 * controller are created only when first used.
 */
using System;
using System.Globalization;
using System.Linq;
using Infrastructure.Common.Exception;
using Infrastructure.DataContract.Enum;
using Microsoft.Practices.Prism.Commands;
using System.Diagnostics.CodeAnalysis;
using Pharmacy.DataContract.DIS;
using Pharmacy.DataContract.Prescription.Enum;
using Pharmacy.Presentation.Container;
using Pharmacy.Presentation.Container.Event.Prescription;
using Pharmacy.Presentation.DIS;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.Module.Prescription.Interface;
using Pharmacy.Presentation.Module.Prescription.Helper;
using Pharmacy.Presentation.Module.Prescription.ViewModels.Resources;
using Pharmacy.Presentation.PrismEvent;
using Pharmacy.Presentation.ViewModel;
using Pharmacy.Presentation.ViewModelService.Navigation;
using Pharmacy.Presentation.ViewportManager;
using Pharmacy.Presentation.Workflow;
using Infrastructure.Workflow.Client.Interface;

namespace Pharmacy.Presentation.Module.Prescription.ViewModels
{
    public abstract class PrescriptionListSearchCriteriaViewModel : ContainerViewModel, IPrescriptionListSearchCriteriaViewModel
    {
        #region Instance Variables

        /// <summary>
        /// The Lazy wrappers defer calling the injected factories until the matching property is
        /// first read.
        /// </summary>
        private readonly Lazy<IDisPrescriptionHelper> _disPrescriptionHelper;
        private readonly Lazy<IWorkflowClientController> _workflowClientControllerFactory;

        #endregion
        #region Properties
        public ObservableConcurrentCollection<EnumViewModel<DisDisplayOption>> _disDisplayOptions;

        protected IDisPrescriptionHelper DisPrescriptionHelper
        {
            get { return _disPrescriptionHelper.Value; }
        }
        internal IWorkflowClientController WorkflowClientController
        {
            get { return _workflowClientControllerFactory.Value; }
        }
        /// <summary>
        /// The collection is built from EnumViewModel.GetItems on first read and then cached, so
        /// OnLanguageChange relocalizes this same instance.
        /// </summary>
        public ObservableConcurrentCollection<EnumViewModel<DisDisplayOption>> DisDisplayOptions { get { return _disDisplayOptions ?? (_disDisplayOptions = EnumViewModel<DisDisplayOption>.GetItems()); } }

        protected DisDisplayOption _disDisplayOption;

        public DisDisplayOption DisDisplayOption
        {
            get { return _disDisplayOption; }
            set
            {
                // The equality guard skips the notification and the event when nothing changes.
                // The constructor's default assignment therefore publishes only if
                // AllPrescriptions differs from the field's initial enum value.
                if (value == _disDisplayOption)
                    return;
                _disDisplayOption = value;
                RaisePropertyChanged(() => DisDisplayOption);
                // Listeners are pushed the new option here. DisDisplayOptionGetValueEvent is the
                // reverse path, for code that asks for the current value.
                EventManager.Publish(new DisDisplayOptionChangedEvent { DisDisplayOption = value });
            }
        }
        #endregion


        #region Constructor

        /// <summary>
        /// Every subclass passes this abstract class's name to the base. The get-value subscription
        /// is made for every instance, whatever the province.
        /// </summary>
        protected PrescriptionListSearchCriteriaViewModel(Func<IDisPrescriptionHelper> disPrescriptionHelperFactory, Func<IWorkflowClientController> workflowClientController) : base(typeof(PrescriptionListSearchCriteriaViewModel).Name)
        {
            // Dependencies
            _disPrescriptionHelper = new Lazy<IDisPrescriptionHelper>(disPrescriptionHelperFactory);
            _workflowClientControllerFactory = new Lazy<IWorkflowClientController>(workflowClientController);

            // Defaults
            DisDisplayOption = DisDisplayOption.AllPrescriptions;

            // Subscribe
            EventManager.Subscribe<DisDisplayOptionGetValueEvent>(OnDisDisplayOptionGetValueEvent);
        }

        #endregion

        /// <summary>
        /// This is a request/reply through the event object: the publisher passes an instance and
        /// reads NewDisDisplayOption back after publishing. A null event is ignored.
        /// </summary>
        private void OnDisDisplayOptionGetValueEvent(DisDisplayOptionGetValueEvent obj)
        {
            if (obj != null)
            {
                obj.NewDisDisplayOption = DisDisplayOption;
            }
        }

        public override void OnLanguageChange(CultureInfo culture)
        {
            base.OnLanguageChange(culture);
            // The captions of the cached items are refreshed in place, and then a change is raised
            // so bindings re-read them.
            EnumViewModel<DisDisplayOption>.RefreshLocalization(DisDisplayOptions);
            this.RaisePropertyChanged(() => DisDisplayOptions);
        }

        #region ViewSwitcher Navigation

		protected override bool IsNavigationTarget(NavigationRequestType requestType, ViewParameterCollection parameterCollection)
		{
			// Navigating to this view model through the view switcher always throws, for any
			// request type.
			throw new RequestNavigateDeprecatedException(GetType(), requestType.ToString());
		}

		protected override NavigationResult OnNavigatedTo(NavigationRequestType requestType, ViewParameterCollection parameterCollection)
		{
			throw new RequestNavigateDeprecatedException(GetType(), requestType.ToString());
		}
        #endregion


        /// <summary>
        /// Methods common to all provinces
        /// </summary>
        #region Subscribe Events

        protected void RegisterEventsForProvince()
        {
            // The base constructor does not call this method. Subclasses call it only when the
            // active province matches their own, so instances for other provinces ignore these
            // filter events.
            EventManager.Subscribe<ApplyRegionFilterEvent>(OnApplyRegionFilterEvent);
            EventManager.Subscribe<PrescriptionFilterShownEvent>(OnPrescriptionFilterLoaded);
            EventManager.Subscribe<DisplayDisProfileEvent>(OnDisplayDisProfileEvent);
        }
		#endregion

        #region QueryInProgress

        /// <summary>
        /// RunSearch calls this before it builds the query. OnDisplayDisProfileEvent calls
        /// QueryFinished.
        /// </summary>
        protected virtual void QueryInProgress()
        {
            // by default do nothing
        }

        protected virtual void QueryFinished()
        {
            // by default do nothing
        }

        #endregion

        #region PrescriptionChange

        private void OnDisplayDisProfileEvent(DisplayDisProfileEvent disProfileEvent)
        {
            // Only a non-null event whose type is Filtered is ignored. A null event, an event with
            // no type, or any other type ends the query.
            if (disProfileEvent != null
                && disProfileEvent.DisProfileDataType.HasValue
                && disProfileEvent.DisProfileDataType.Value == DisProfileDataType.Filtered)
            {
                return;
            }
            QueryFinished();
        }

        #endregion

        #region Filter

        /// <summary>
        /// Set the default parameters of the filter
        /// </summary>
        /// <param name="queryParameters"> Search parameters, from this PrescriptionList or another PrescriptionList
        /// or if not present default values are set</param>
        abstract protected void SetUiParametersFromContext(DisMedicationProfileQueryDataContract queryParameters);

        private void OnApplyRegionFilterEvent(ApplyRegionFilterEvent applyRegionFilterEvent)
        {
            if (ValidateRegionFilter())
            {
                RunSearch();
            }
            else
            {
                // An invalid filter sets CanFilter to false on the event object so the publisher
                // can read the result back. A valid filter runs the search and leaves CanFilter
                // untouched.
                applyRegionFilterEvent.CanFilter = false;
            }
        }

        /// <summary>
        /// Validates the parameters used to query the filter. This is provincial dependent and 
        /// needs to be implemented by a subclass.
        /// </summary>
        /// <returns>True if the filter is valid</returns>
        abstract protected bool ValidateRegionFilter();

        /// <summary>
        /// Builds the query parameters using the parameters in the filter.  This method must be  overridden
        /// by a subclass
        /// </summary>
        /// <returns> The query parameters used to create the client request</returns>
        abstract protected DisMedicationProfileQueryDataContract BuildQueryParameters();


        /// <summary>
        /// Creates the search query parameters using the parameters set in the Filter
        /// and saves the query parameters in the workflow context.  Delete all the consult prescription
        /// workflows before there are new query parameters.
        /// </summary>
        private void RunSearch()
        {
            QueryInProgress();           

            DisMedicationProfileQueryDataContract queryParameters = BuildQueryParameters();
            // Open consult prescription workflows are closed before the new query is stored, so
            // none of them keeps showing results from the old query.
            EventManager.Publish(new CloseAllConsultPrescriptionWorkflowsEvent());
            IWorkflowDataContext patientSearchWorkflowContext = ViewModelFactory.ApplicationContext.ActiveWorkflowContext;
            if (patientSearchWorkflowContext.WorkflowType != Infrastructure.DataContract.Workflow.WorkflowType.PatientSearchDis)
            {
                // If the active workflow is not the patient search, its master workflow context is
                // used instead. That result may still be null or of another type, which the next
                // check handles.
                patientSearchWorkflowContext = WorkflowClientController.GetMasterWorkflowDataContext(ViewModelFactory.ApplicationContext.ActiveWorkflowContext);
            }

            if (patientSearchWorkflowContext != null && patientSearchWorkflowContext.WorkflowType == Infrastructure.DataContract.Workflow.WorkflowType.PatientSearchDis)
            {
                // If no patient-search context was found, the query is simply not stored. The same
                // key is written as data and as request data, and OnPrescriptionFilterLoaded reads
                // back the request-data copy.
                patientSearchWorkflowContext.SetData("ConsultPatient.DisFilteredMedicationProfileRequest", queryParameters);
                patientSearchWorkflowContext.TryAddRequestData("ConsultPatient.DisFilteredMedicationProfileRequest", queryParameters);
            }
        }

        protected void OnPrescriptionFilterLoaded(PrescriptionFilterShownEvent prescriptionFilterShownEvent)
        {
            // This reads from the active workflow context, not the master context that RunSearch
            // may have used. A null context or a missing entry passes null on, and the subclass
            // then applies its default values.
            IWorkflowDataContext searchWorkflowDataContext = ViewModelFactory.ApplicationContext.ActiveWorkflowContext;

            DisMedicationProfileQueryDataContract queryParameters = searchWorkflowDataContext != null ? searchWorkflowDataContext.TryGetRequestData<DisMedicationProfileQueryDataContract>("ConsultPatient.DisFilteredMedicationProfileRequest") : null;
            SetUiParametersFromContext(queryParameters);
        } 
        #endregion

    }
}
