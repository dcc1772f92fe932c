using System;
using Microsoft.Practices.Prism.Commands;
using Pharmacy.Presentation.Composite;
using Pharmacy.Presentation.Module.Patient.Controllers.Interfaces;
using Pharmacy.Presentation.Module.Patient.PrismEvents;
using Pharmacy.Presentation.PrismEvent;
using Pharmacy.Presentation.ViewportManager;
using Pharmacy.Presentation.Workflow;

namespace Pharmacy.Presentation.Module.Patient.CompositeViewModels
{
    /// <summary>
    /// Ribbon button of the care plan notes view: shown for a loaded patient, checked while the
    /// care plan note view is active.
    /// </summary>
    public class ShellCarePlanNoteViewModel : CompositeViewModel
    {
        private readonly Lazy<IWorkflowClientController> _workflowClientController;

        private IWorkflowClientController WorkflowClientController => _workflowClientController.Value;

        private readonly Lazy<IPatientCarePlanNoteController> _patientCarePlanNoteController;

        private IPatientCarePlanNoteController PatientCarePlanNoteController => _patientCarePlanNoteController.Value;

        #region Properties

        public DelegateCommand ShowCarePlanNoteCommand { get; private set; }

        bool _isChecked;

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

        bool _isVisible;

        public bool IsVisible => _isVisible;

        bool _hasIndicator;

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

        public ShellCarePlanNoteViewModel(Func<IWorkflowClientController> workflowClientControllerFactory, Func<IPatientCarePlanNoteController> patientCarePlanNoteControllerFactory)
            : base(typeof(ShellCarePlanNoteViewModel).Name)
        {
            _workflowClientController = new Lazy<IWorkflowClientController>(workflowClientControllerFactory);
            _patientCarePlanNoteController = new Lazy<IPatientCarePlanNoteController>(patientCarePlanNoteControllerFactory);

            ShowCarePlanNoteCommand = new DelegateCommand(OnShowCarePlanNote, CanShowCarePlanNote);

            EventManager.Subscribe<ViewActivateEvent>(ViewActivateEventRaised);
            EventManager.Subscribe<RefreshPatientDetailHeaderEvent>(RefreshPatientDetailHeader);
            EventManager.Subscribe<CarePlanNoteRefreshIndicatorEvent>(e => RefreshIndicator());
        }

        #endregion //Constructors

        #region Event Handlers

        private void ViewActivateEventRaised(ViewActivateEvent eventArg)
        {
            _isChecked = eventArg.ViewKey == ViewportViews.CarePlanNote.ToString();

            CurrentState = GetCurrentState(eventArg.ViewKey);

            RaisePropertyChanged(() => IsChecked);

            ShowCarePlanNoteCommand.RaiseCanExecuteChanged();
        }

        private void RefreshPatientDetailHeader(RefreshPatientDetailHeaderEvent obj)
        {
            _isVisible = obj != null
                        && obj.PatientDataContract != null
                        && obj.PatientDataContract.UniqueId != Guid.Empty
                        && obj.IsLoaded;

            RefreshIndicator();

            RaisePropertyChanged(() => IsVisible);
            RaisePropertyChanged(() => IsChecked);

            ShowCarePlanNoteCommand.RaiseCanExecuteChanged();
        }

        /// <summary>
        /// Asks whether the active patient has care plans; the answer sets the tab's indicator.
        /// </summary>
        private void RefreshIndicator()
        {
            if (IsVisible && ViewModelFactory.ApplicationContext.ActivePatient != null)
            {
                PatientCarePlanNoteController.PatientHasCarePlansAsync(ViewModelFactory.ApplicationContext.ActivePatient.UniqueId, (bool hasCarePlans) =>
                {
                    HasIndicator = hasCarePlans;
                });
            }
        }

        #endregion

        #region Methods

        private void OnShowCarePlanNote()
        {
            WorkflowClientController.StartCarePlanNote();
            CurrentState = ViewportIdType.CarePlanNote;
        }

        private bool CanShowCarePlanNote()
        {
            return ViewModelFactory.ApplicationContext.ActivePatient != null;
        }

        #endregion
    }
}
