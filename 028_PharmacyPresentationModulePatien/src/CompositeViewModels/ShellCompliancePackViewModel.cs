using System;
using Microsoft.Practices.Prism.Commands;
using Pharmacy.Presentation.Composite;
using Pharmacy.Presentation.PrismEvent;
using Pharmacy.Presentation.ViewportManager;
using Pharmacy.Presentation.Workflow;

namespace Pharmacy.Presentation.Module.Patient.CompositeViewModels
{
    /// <summary>
    /// Ribbon button of the compliance pack view: shown for a loaded patient, checked while the
    /// compliance pack view is active.
    /// </summary>
    public class ShellCompliancePackViewModel : CompositeViewModel
    {
        private readonly Lazy<IWorkflowClientController> _workflowClientController;

        private IWorkflowClientController WorkflowClientController => _workflowClientController.Value;

        #region Properties

        public DelegateCommand ShowCompliancePackCommand { get; private set; }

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

        #endregion //Properties

        #region Constructors

        public ShellCompliancePackViewModel(Func<IWorkflowClientController> workflowClientControllerFactory)
            : base(typeof(ShellCompliancePackViewModel).Name)
        {
            _workflowClientController = new Lazy<IWorkflowClientController>(workflowClientControllerFactory);

            ShowCompliancePackCommand = new DelegateCommand(OnShowCompliancePack, CanShowCompliancePack);

            EventManager.Subscribe<ViewActivateEvent>(ViewActivateEventRaised);
            EventManager.Subscribe<RefreshPatientDetailHeaderEvent>(RefreshPatientDetailHeader);
        }

        #endregion //Constructors

        #region Event Handlers

        private void ViewActivateEventRaised(ViewActivateEvent eventArg)
        {
            _isChecked = eventArg.ViewKey == ViewportViews.CompliancePack.ToString();

            CurrentState = GetCurrentState(eventArg.ViewKey);

            RaisePropertyChanged(() => IsChecked);

            ShowCompliancePackCommand.RaiseCanExecuteChanged();
        }

        private void RefreshPatientDetailHeader(RefreshPatientDetailHeaderEvent obj)
        {
            _isVisible = obj != null
                        && obj.PatientDataContract != null
                        && obj.PatientDataContract.UniqueId != Guid.Empty
                        && obj.IsLoaded;

            RaisePropertyChanged(() => IsVisible);
            RaisePropertyChanged(() => IsChecked);

            ShowCompliancePackCommand.RaiseCanExecuteChanged();
        }

        #endregion

        #region Methods

        private void OnShowCompliancePack()
        {
            WorkflowClientController.StartCompliancePack();
            CurrentState = ViewportIdType.CompliancePack;
        }

        private bool CanShowCompliancePack()
        {
            return ViewModelFactory.ApplicationContext.ActivePatient != null;
        }

        #endregion
    }
}
