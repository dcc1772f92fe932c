using System;
using System.Windows;
using System.Linq.Expressions;
using Infrastructure.Image;
using Microsoft.Practices.Prism.Commands;
using CommonServiceLocator;
using Pharmacy.DataContract;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.Transaction;
using Pharmacy.Presentation.Composite;
using Pharmacy.Presentation.Container;
using Pharmacy.Presentation.Container.Interface.Patient;
using Pharmacy.Presentation.Module.Patient.Controllers;
using Pharmacy.Presentation.Module.Patient.Controllers.Interfaces;
using Pharmacy.Presentation.Module.Patient.PrismEvents;
using Pharmacy.Presentation.PrismEvent;
using Pharmacy.Presentation.ViewportManager;
using Pharmacy.Presentation.Workflow;
namespace Pharmacy.Presentation.Module.Patient.CompositeViewModels
{
    /// <summary>
    /// Ribbon button state for the lab tests view: whether it shows, whether it is the active view,
    /// and whether the active patient already has lab results.
    /// </summary>
    public class ShellLabTestViewModel : CompositeViewModel, IShellLabTestViewModel
    {
        private readonly Lazy<IWorkflowClientController> _workflowClientController;

        /// <summary>
        /// The controller is created on first use, so building this view model does not build the
        /// controller; the first read of IsVisible does.
        /// </summary>
        private IWorkflowClientController WorkflowClientController
        {
            get
            {
                return _workflowClientController.Value;
            }
        }

        private readonly Lazy<IPatientLabTestController> _patientLabTestController;

        private IPatientLabTestController PatientLabTestController
        {
            get
            {
                return _patientLabTestController.Value;
            }
        }

        #region Properties

        public DelegateCommand ShowLabTestsCommand { get; private set; }

        bool _isChecked = false;

        /// <summary>
        /// Setting the backing field directly skips the change notification, so anything that does
        /// so must raise it for IsChecked itself.
        /// </summary>
        public bool IsChecked
        {
            get
            {
                return _isChecked;
            }
            set
            {
                if (_isChecked != value)
                {
                    _isChecked = value;
                    RaisePropertyChanged(() => IsChecked);
                }
            }
        }

        ViewportIdType _currentState = ViewportIdType.None;

        public ViewportIdType CurrentState
        {
            get
            {
                return _currentState;
            }
            set
            {
                if (_currentState != value)
                {
                    _currentState = value;
                    RaisePropertyChanged(() => CurrentState);
                }
            }
        }

        bool _isVisible = false;

        /// <summary>
        /// Has no setter, so a change in the workflow or in _isVisible reaches the view only when
        /// something raises the change for IsVisible. The button shows only for a loaded patient
        /// inside a MedicInspection workflow; with no master workflow it stays hidden.
        /// </summary>
        public bool IsVisible
        {
            get
            {
                return _isVisible
                       && WorkflowClientController.CurrentMasterWorkflowDataContext != null
                       && WorkflowClientController.CurrentMasterWorkflowDataContext.WorkflowType == Infrastructure.DataContract.Workflow.WorkflowType.MedicInspection;
            }
        }

        bool _hasIndicator = false;

        public bool HasIndicator
        {
            get
            {
                return _hasIndicator;
            }
            set
            {
                if (_hasIndicator != value)
                {
                    _hasIndicator = value;
                    RaisePropertyChanged(() => HasIndicator);
                }
            }
        }

        #endregion //Properties

        #region Constructors

        public ShellLabTestViewModel(Func<IWorkflowClientController> workflowClientControllerFactory, Func<IPatientLabTestController> patientLabTestControllerFactory)
            : base(typeof(ShellLabTestViewModel).Name)
        {
            _workflowClientController = new Lazy<IWorkflowClientController>(workflowClientControllerFactory);
            _patientLabTestController = new Lazy<IPatientLabTestController>(patientLabTestControllerFactory);

            ShowLabTestsCommand = new DelegateCommand(OnShowLabTests, CanShowLabTests);

            // These subscriptions are made in the constructor and never released here, so they
            // last as long as EventManager keeps them.
            EventManager.Subscribe<ViewActivateEvent>(ViewActivateEventRaised);
            EventManager.Subscribe<RefreshPatientDetailHeaderEvent>(RefreshPatientDetailHeader);
            // Both lab result events recount the indicator so it follows saves made elsewhere.
            EventManager.Subscribe<CreateOrUpdateLabResultEvent>(e => RefreshIndicator());
            EventManager.Subscribe<LabResultAfterUpdateEvent>(e => RefreshIndicator());
        }

        #endregion //Constructors

        #region Event Handlers

        private void ViewActivateEventRaised(ViewActivateEvent eventArg)
        {
            // The field is set without the setter and the change is raised two lines later, after
            // CurrentState has been updated.
            _isChecked = eventArg.ViewKey == ViewportViews.LabTests.ToString();

            CurrentState = GetCurrentState(eventArg.ViewKey);

            RaisePropertyChanged(() => IsChecked);

            ShowLabTestsCommand.RaiseCanExecuteChanged();
        }

        private void RefreshPatientDetailHeader(RefreshPatientDetailHeaderEvent obj)
        {
            // A patient counts as loaded only with a non-empty UniqueId, IsLoaded set, and
            // CanHaveLabResult true; a null event or null patient hides the button.
            _isVisible = obj != null
                        && obj.PatientDataContract != null
                        && obj.PatientDataContract.UniqueId != Guid.Empty
                        && obj.IsLoaded
                        && obj.PatientDataContract.CanHaveLabResult();

            // Runs after _isVisible is updated, because RefreshIndicator reads IsVisible to decide
            // whether to query.
            RefreshIndicator();

            RaisePropertyChanged(() => IsVisible);
            RaisePropertyChanged(() => IsChecked);

            ShowLabTestsCommand.RaiseCanExecuteChanged();
            RaisePropertyChanged(() => CurrentState);
        }

        private void RefreshIndicator()
        {
            // When hidden or with no active patient, no query is made and HasIndicator keeps its
            // last value rather than being cleared.
            if (IsVisible && ViewModelFactory.ApplicationContext.ActivePatient != null)
            {
                // The result comes back through the callback, so HasIndicator can change after
                // this method has returned.
                PatientLabTestController.PatientHasLabResultsAsync(ViewModelFactory.ApplicationContext.ActivePatient.UniqueId, (bool hasLabResults) =>
                {
                    HasIndicator = hasLabResults;
                });
            }
        }

        #endregion
        #region Methods

        private void OnShowLabTests()
        {
            WorkflowClientController.StartLabTests();
            // Marks lab tests as the open view straight away, without waiting for a
            // ViewActivateEvent.
            CurrentState = ViewportIdType.LabTests;
        }

        /// <summary>
        /// Only checks for an active patient, so re-evaluation depends on the
        /// RaiseCanExecuteChanged calls in the event handlers.
        /// </summary>
        private bool CanShowLabTests()
        {
            return ViewModelFactory.ApplicationContext.ActivePatient != null;
        }

        #endregion
    }
}
