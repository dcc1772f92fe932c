/*
 * Drives the shell's messages tab and command for the active patient. A
 * RefreshPatientDetailHeaderEvent records the loaded patient's id, then re-raises notifications
 * for tab visibility, the command's CanExecute and IsChecked. The tab is visible only when a
 * patient is recorded, at least one of fax, refill-authorization or virtual-visit services is
 * active, and the current master workflow is ConsultPatient. The command starts patient messages
 * through a workflow controller that is created lazily on first use.
 */
using Microsoft.Practices.Prism.Commands;
using Pharmacy.Presentation.Composite;
using Pharmacy.Presentation.PrismEvent;
using Pharmacy.Presentation.Workflow;
using System;
using System.ComponentModel.Composition;

namespace Pharmacy.Presentation.Module.Communications.ViewModels
{
    [Export]
    public class ShellMessageViewModel : CompositeViewModel
    {
        /// <summary>
        /// Lazy defers the factory call until WorkflowClientController is first read, from
        /// IsMessageTabVisible or OnShowMessages.
        /// </summary>
        private readonly Lazy<IWorkflowClientController> _workflowClientController;
        private Guid? _activePatientFile;

        private IWorkflowClientController WorkflowClientController
        {
            get { return _workflowClientController.Value; }
        }

        public DelegateCommand ShowMessagesCommand { get; private set; }

        public ShellMessageViewModel(Func<IWorkflowClientController> workflowClientControllerFactory)
            : base(typeof(ShellMessageViewModel).Name)
        {
            _workflowClientController = new Lazy<IWorkflowClientController>(workflowClientControllerFactory);
            ShowMessagesCommand = new DelegateCommand(OnShowMessages, CanShowMessages);

            EventManager.Subscribe<RefreshPatientDetailHeaderEvent>(RefreshPatientDetailHeader);
        }

        private void RefreshPatientDetailHeader(RefreshPatientDetailHeaderEvent headerEvent)
        {
            // Keeps the id only when the event and its patient are non-null, the id is not
            // Guid.Empty and the patient is loaded. Any other case stores null, which hides the
            // tab.
            _activePatientFile = (headerEvent != null && headerEvent.PatientDataContract != null && headerEvent.PatientDataContract.UniqueId != Guid.Empty && headerEvent.IsLoaded) ? headerEvent.PatientDataContract.UniqueId : (Guid?)null;
            RaisePropertyChanged(() => IsMessageTabVisible);
            // CanShowMessages checks ApplicationContext.ActivePatient, not _activePatientFile, so
            // the two can disagree.
            ShowMessagesCommand.RaiseCanExecuteChanged();
            // IsChecked is notified even though its value is unchanged here, so bindings read it
            // again.
            RaisePropertyChanged(() => IsChecked);
        }

        private bool CanShowMessages()
        {
            return ViewModelFactory.ApplicationContext.ActivePatient != null;
        }

        private void OnShowMessages()
        {
            WorkflowClientController.StartPatientMessages();
        }

        private bool _isChecked;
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

        public bool IsMessageTabVisible
        {
            get
            {
                // Fax counts only when the on-demand fax service is active and the configured fax
                // type is not NoFax.
                var processingCurrentFaxesServiceItemsActive = ViewModelFactory.ApplicationContext.IsOnDemandServiceActive(Infrastructure.DataContract.Enum.OnDemandService.Fax)
                                                    && ViewModelFactory.ApplicationContext.GetConfiguration<Infrastructure.DataContract.Enum.FaxType>(Infrastructure.DataContract.Enum.ConfigurationProperty.FaxType) != Infrastructure.DataContract.Enum.FaxType.NoFax;

                var generatingErarResponseServiceItems = ViewModelFactory.ApplicationContext.IsOnDemandServiceActive(Infrastructure.DataContract.Enum.OnDemandService.ElectronicRefillAuthorizationRequest);

                var scheduleVirtualVisitItemActive = ViewModelFactory.ApplicationContext.IsVirtualVisitActive();

                // && short-circuits, so with no recorded patient the workflow controller is never
                // read and the Lazy is not created.
                var result = _activePatientFile.HasValue
                    && (processingCurrentFaxesServiceItemsActive || generatingErarResponseServiceItems || scheduleVirtualVisitItemActive)
                    && WorkflowClientController.CurrentMasterWorkflowDataContext != null
                    && WorkflowClientController.CurrentMasterWorkflowDataContext.WorkflowType == Infrastructure.DataContract.Workflow.WorkflowType.ConsultPatient;

                return result;
            }
        }
    }
}
