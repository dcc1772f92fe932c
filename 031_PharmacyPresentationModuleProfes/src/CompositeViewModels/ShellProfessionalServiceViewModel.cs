/*
 * Backs the shell's professional services button. It listens for view activation to keep IsChecked
 * in step with the active view, and for patient header refreshes to record the loaded patient's
 * id. It also listens for start requests: both these and the command start a professional service
 * workflow and switch CurrentState to the professional services viewport. The workflow controller
 * is resolved lazily from a factory on first use.
 */
using System;
using System.Windows;
using System.Windows.Threading;
using static Infrastructure.Common.Utility;
using Infrastructure.DataContract;
using Infrastructure.DataContract.Workflow;
using Infrastructure.Workflow.Client;
using Infrastructure.Workflow.Client.Event;
using Microsoft.Practices.Prism.Commands;
using Pharmacy.DataContract.Common;
using Pharmacy.Presentation.Common;
using Pharmacy.Presentation.Composite;
using Pharmacy.Presentation.PrismEvent;
using Pharmacy.Presentation.ViewportManager;
using Pharmacy.Presentation.Workflow.Event;
using IWorkflowClientController = Pharmacy.Presentation.Workflow.IWorkflowClientController;
using ViewportIdType = Pharmacy.Presentation.ViewportManager.ViewportIdType;

namespace Pharmacy.Presentation.Module.ProfessionalService.CompositeViewModels
{
    public class ShellProfessionalServiceViewModel : CompositeViewModel
    {
        /// <summary>
        /// Lazy wrapper, so the factory runs on first access to WorkflowClientController rather
        /// than in the constructor.
        /// </summary>
        private readonly Lazy<IWorkflowClientController> _workflowClientController;
        private IWorkflowClientController WorkflowClientController
        {
            get { return _workflowClientController.Value; }
        }

        public DelegateCommand ShowProfessionalServicesCommand { get; private set; }

        public ShellProfessionalServiceViewModel(Func<IWorkflowClientController> workflowClientControllerFactory)
            : base(typeof(ShellProfessionalServiceViewModel).Name)
        {
            _workflowClientController = new Lazy<IWorkflowClientController>(workflowClientControllerFactory);

            // The command is enabled only while an active patient exists.
            ShowProfessionalServicesCommand = new DelegateCommand(OnShowProfessionalServices, CanShowProfessionalServices);

            EventManager.Subscribe<StartProfessionalServicesEvent>(OnStartProfessionalServicesEvent);
            EventManager.Subscribe<RefreshPatientDetailHeaderEvent>(RefreshPatientDetailHeader);
            EventManager.Subscribe<ViewActivateEvent>(ViewActivateEventRaised);
        }

        /// <summary>
        /// Writes the field directly, skipping the setter, then always raises IsChecked and the
        /// command property, even when the value is unchanged.
        /// </summary>
        private void ViewActivateEventRaised(ViewActivateEvent eventArg)
        {
            _isChecked = eventArg.ViewKey == ViewportViews.ProfessionalServices.ToString();

            RaisePropertyChanged(() => IsChecked);
            RaisePropertyChanged(() => ShowProfessionalServicesCommand);
        }

        private void RefreshPatientDetailHeader(RefreshPatientDetailHeaderEvent obj)
        {
            // Keeps the patient id only when the event carries a loaded patient with a non-empty
            // id; an unloaded patient or one with an empty id clears it to null.
            _activePatientFile = (obj != null && obj.PatientDataContract != null &&
                obj.PatientDataContract.UniqueId != Guid.Empty && obj.IsLoaded) ? obj.PatientDataContract.UniqueId : (Guid?)null;

            RaisePropertyChanged(() => IsPatientSelected);
            ShowProfessionalServicesCommand.RaiseCanExecuteChanged();
            RaisePropertyChanged(() => IsChecked);
            if (ShowProfessionalServicesCommand != null)
            {
                ShowProfessionalServicesCommand.RaiseCanExecuteChanged();
                RaisePropertyChanged(() => ShowProfessionalServicesCommandVisibility);

                // CurrentState itself is not changed; only a change notification is raised when
                // the patient is cleared.
                if (_activePatientFile == null)
                {
                    RaisePropertyChanged(() => CurrentState);
                }
            }
        }

        #region Observable Property

        private ViewportIdType _currentState;
        public ViewportIdType CurrentState
        {
            get { return _currentState; }
            set
            {
                // Notifies only on an actual change.
                if (_currentState != value)
                {
                    _currentState = value;
                    RaisePropertyChanged(() => CurrentState);
                }
            }
        }

        #endregion

        private bool _isChecked;
        private Guid? _activePatientFile;

        private bool CanShowProfessionalServices() => ViewModelFactory.ApplicationContext.ActivePatient != null;

        private void OnShowProfessionalServices()
        {
            WorkflowClientController.StartProfessionalService();
            CurrentState = ViewportIdType.ProfessionalServices;
        }

        /// <summary>
        /// Computed from CanExecute on every read, so bindings update only when a change
        /// notification is raised, as RefreshPatientDetailHeader does.
        /// </summary>
        public Visibility ShowProfessionalServicesCommandVisibility => ShowProfessionalServicesCommand.CanExecute() ? Visibility.Visible : Visibility.Collapsed;

        /// <summary>
        /// Runs the same start path as the command, without consulting CanShowProfessionalServices.
        /// </summary>
        private void OnStartProfessionalServicesEvent(StartProfessionalServicesEvent obj)
        {
            OnShowProfessionalServices();
        }

        public bool IsChecked
        {
            get { return _isChecked; }
            set
            {
                if (_isChecked != value)
                {
                    _isChecked = value;
                    RaisePropertyChanged(() => IsChecked);
                }
            }
        }

        /// <summary>
        /// Needs both a patient id recorded from the header event and a ConsultPatient master
        /// workflow; recomputed on each read.
        /// </summary>
        public bool IsPatientSelected
            => _activePatientFile != null && WorkflowClientController.CurrentMasterWorkflowDataContext != null &&
                WorkflowClientController.CurrentMasterWorkflowDataContext.WorkflowType == WorkflowType.ConsultPatient;
    }
}
