/*
 * Drives the ribbon toggle that opens the prescription view for the patient consulted in the
 * current workflow. Patient-header refreshes and view-activation events update the loaded patient
 * id, the active flag and the toggle state, and each one re-evaluates the Rx command. The command
 * opens the consultation patient file with the prescription shown and selection forced. Shortcut
 * keys are routed to that command or published as print, save and cancel events.
 */
using System;
using System.Linq.Expressions;
using System.Windows.Input;
using Infrastructure.DataContract.Workflow;
using Microsoft.Practices.Prism.Commands;
using Pharmacy.Presentation.Composite;
using Pharmacy.Presentation.Module.Prescription.PrismEvents;
using Pharmacy.Presentation.PrismEvent;
using Pharmacy.Presentation.ViewportManager;
using Pharmacy.Presentation.Workflow;

namespace Pharmacy.Presentation.Module.Prescription.ViewModels
{
    public class ShellPrescriptionViewModel : CompositeViewModel
    {
        /// <summary>
        /// Guards the check-and-set of _rxPatientProfile so that two concurrent runs cannot both
        /// start the same profile.
        /// </summary>
        private readonly object _showRxProfileLock = new object();
        private bool _isChecked;
        private readonly Lazy<IWorkflowClientController> _workflowClientControllerFactory;
        private IWorkflowClientController WorkflowClientController
        {
            get { return _workflowClientControllerFactory.Value; }
        }

        public ShellPrescriptionViewModel(Func<IWorkflowClientController> workflowClientControllerFactory)
        {
            _workflowClientControllerFactory = new Lazy<IWorkflowClientController>(workflowClientControllerFactory);

            // The command is enabled only while the prescription view is not already active and a
            // loaded patient exists in a ConsultPatient workflow.
            RxCommand = new DelegateCommand(ShowRxProfile, () => !_rxActive && ShowRxProfileEnable());
            EventManager.Subscribe<ViewActivateEvent>(ViewActivateEventRaised);
            EventManager.Subscribe<ShortcutKeyEvent>(OnShortcutKeyEvent);
            EventManager.Subscribe<RefreshPatientDetailHeaderEvent>(RefreshPatientDetailHeader);
        }

        private void RefreshPatientDetailHeader(RefreshPatientDetailHeaderEvent obj)
        {
            // The id is kept only for a loaded patient with a non-empty id. Otherwise it becomes
            // null, which disables the command through ShowRxProfileEnable.
            _activePatientFile = obj?.PatientDataContract != null && obj.PatientDataContract.UniqueId != Guid.Empty && obj.IsLoaded ?
                                obj.PatientDataContract.UniqueId :
                                (Guid?)null;
            _rxPatientProfile = null;
            RxCommand.RaiseCanExecuteChanged();
            RaisePropertyChanged(() => IsChecked);
            RaisePropertyChanged(() => IsPatientSelected);
        }

        public DelegateCommand RxCommand { get; private set; }

        /// <summary>
        /// Key of the last profile opened by ShowRxProfile. It blocks a repeat start for the same
        /// key until a view activation or header refresh sets it back to null.
        /// </summary>
        private Guid? _rxPatientProfile;

        private bool _rxActive;

        private Guid? _activePatientFile;
        private bool ShowRxProfileEnable()
        {
            return _activePatientFile.HasValue &&
                   WorkflowClientController.CurrentMasterWorkflowDataContext != null &&
                   WorkflowClientController.CurrentMasterWorkflowDataContext.WorkflowType == WorkflowType.ConsultPatient;
        }

        private void ShowRxProfile()
        {
            Guid? newRxPatientProfile = WorkflowClientController.CurrentMasterWorkflowDataContext != null &&
                                        WorkflowClientController.CurrentMasterWorkflowDataContext.WorkflowType == WorkflowType.ConsultPatient
                                            ? (Guid?)WorkflowClientController.CurrentMasterWorkflowDataContext.Key
                                            : null;

            lock (_showRxProfileLock)
            {
                // Nothing is started when the view is already active, when there is no
                // ConsultPatient workflow key, or when that key was already opened.
                if (_rxActive || !newRxPatientProfile.HasValue || (_rxPatientProfile.HasValue && _rxPatientProfile.Equals(newRxPatientProfile)))
                {
                    return;
                }

                _rxPatientProfile = newRxPatientProfile;
            }
            RxCommand.RaiseCanExecuteChanged();
            WorkflowClientController.StartConsultationPatientFile(new ConsultationPatientFileParameter(_rxPatientProfile.GetValueOrDefault())
            {
                ShowPrescription = true,
                ForceSelectionPrescription = true
            });
        }

        private void ViewActivateEventRaised(ViewActivateEvent eventArg)
        {
            // The active flag is true only for the PrescriptionRead view. IsChecked mirrors it
            // through the backing field, and a notification is raised explicitly.
            _rxActive = eventArg.ViewKey == ViewportViews.PrescriptionRead.ToString();
            _isChecked = _rxActive;
            _rxPatientProfile = null;
            RxCommand.RaiseCanExecuteChanged();
            RaisePropertyChanged(() => IsChecked);
        }

        private void OnShortcutKeyEvent(ShortcutKeyEvent e)
        {
            // While any popup is open, every shortcut is ignored and no key is marked handled.
            if (e.PopupsOpen)
            {
                return;
            }

            if (e.Key == Key.F7)
            {
                // F7 is marked handled on both key down and key up, but the command runs only on
                // key up.
                e.Handled = true;

                if (e.IsKeyUp && RxCommand.CanExecute())
                {
                    RxCommand.Execute();
                }
            }

            if (e.Key == Key.I && e.Modifiers == ModifierKeys.Control && e.IsKeyDown)
            {
                EventManager.Publish(new PrintLabelEvent());
            }

            if (e.Key == Key.S && e.Modifiers == ModifierKeys.Control && e.IsKeyDown)
            {
                EventManager.Publish(new SaveCancelPrescriptionEvent());
            }

            if (e.Key == Key.Q && e.Modifiers == ModifierKeys.Control && e.IsKeyDown)
            {
                EventManager.Publish(new SaveCancelPrescriptionEvent() { IsCancel = true });
            }
        }

        public bool IsChecked
        {
            get { return _isChecked; }
            set
            {
                // A notification is raised only when the value actually changes.
                if (_isChecked != value)
                {
                    _isChecked = value;
                    RaisePropertyChanged(() => IsChecked);
                }
            }
        }

        public bool IsPatientSelected
        {
            // This needs more than a loaded patient: the current master workflow must also be
            // ConsultPatient.
            get { return ShowRxProfileEnable(); }
        }
    }
}
