/*
 * Handles the professional services list's delete and claim-resend actions, keyboard shortcuts,
 * print preview requests and dashboard workflow notifications. Each resend command's CanExecute
 * first requires the professional services view to be active. With nothing selected, it then
 * checks the current service against the active patient and a ConsultPatient master workflow.
 * Execute methods skip services that still have an open professional-service workflow or are not
 * Pending, and pass the rest to ResendClaim, which sends an update through the workflow proxy
 * under the master visit identifier. RefreshCommandBinding re-queries each command's CanExecute so
 * that bound buttons follow changes in selection or context.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using static Infrastructure.Common.Utility;
using Infrastructure.DataContract;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Workflow;
using Infrastructure.Proxy;
using Infrastructure.Workflow.Client;
using Infrastructure.Workflow.Client.Event;
using Infrastructure.Workflow.Client.Interface;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Logging;
using Pharmacy.Common;
using Pharmacy.DataContract.Common;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.Printing;
using Pharmacy.DataContract.ProfessionalService;
using Pharmacy.DataContract.Prescription;
using Pharmacy.Presentation.Common;
using Pharmacy.Presentation.Controller;
using Pharmacy.Presentation.Module.ProfessionalService.PrismEvents;
using Pharmacy.Presentation.Module.ProfessionalService.ViewModels;
using Pharmacy.Presentation.PrismEvent;
using Pharmacy.Presentation.ViewModel;
using Pharmacy.Presentation.ViewModelService.Navigation;
using Pharmacy.Presentation.ViewportManager;
using Pharmacy.Presentation.Workflow;
using Pharmacy.Presentation.Workflow.Event;
using Ixbenia.Data.RxConsultAction.Fax;

namespace Pharmacy.Presentation.Module.ProfessionalService.CompositeViewModels
{
    public partial class ProfessionalServiceCompositeViewModel : WorkflowViewModel, IViewModelNavigationService, IDashboardEventProvider
    {
        /// <summary>
        /// Static, so one controller, named after this type, is shared by every instance of the
        /// view model.
        /// </summary>
        private static readonly QueueableController NavigationController = new QueueableController(
            typeof(ProfessionalServiceCompositeViewModel).Name + ".NavigationController");

        /// <summary>
        /// Copies the selection into a list once so it can be counted and passed on without
        /// enumerating the source twice. The batch delete is sent only when at least one item is
        /// present and the master identifier has a non-empty instance id; otherwise the call does
        /// nothing and reports nothing.
        /// </summary>
        private void DeleteProfessionalServices(IEnumerable<ProfessionalServiceDataContract> selectedItems, WorkflowMasterIdentifier masterIdentifier)
        {
            List<ProfessionalServiceDataContract> professionalServiceList = selectedItems.ToList();

            if (professionalServiceList.Count > 0 && masterIdentifier != null && masterIdentifier.MasterInstanceId != Guid.Empty)
            {
                _deleteProfessionalServiceWorkflowProxy.BatchDelete(masterIdentifier, professionalServiceList);
            }
        }

        /// <summary>
        /// Enables delete only in the professional services view. Any selection returns true
        /// straight away; with no selection the decision rests on the current service alone.
        /// </summary>
        private bool DeleteProfessionalServiceCommandCanExecute()
        {
            if (ViewModelFactory.ApplicationContext.ActiveViewKey != ViewportViews.ProfessionalServices.ToString())
            {
                return false;
            }

            // True when the active workflow is any of the three specific-test or patient-portal
            // professional service types, whichever service it belongs to; such a workflow blocks
            // deleting the current service.
            var isVirtualVisitWorlflow = ViewModelFactory.ApplicationContext != null &&
                                            ViewModelFactory.ApplicationContext.ActiveWorkflow != null &&
                                            (ViewModelFactory.ApplicationContext.ActiveWorkflow.WorkflowType == WorkflowType.TherapeuticResultSpecificTestProfessionalService ||
                                            ViewModelFactory.ApplicationContext.ActiveWorkflow.WorkflowType == WorkflowType.PatientObservationSpecificTestProfessionalService ||
                                            ViewModelFactory.ApplicationContext.ActiveWorkflow.WorkflowType == WorkflowType.RxPatientPortalPatientRequestsProfessionalService);

            var masterDataContext = WorkflowClientController.CurrentMasterWorkflowDataContext;
            if (!GetListSelectedProfessionalService().Any())
            {
                // All must hold: the current service exists and is not deleted, it belongs to the
                // active patient, and the master workflow is a patient consultation. For example,
                // a service of patient A while patient B is active yields false.
                return !IsDeleted(CurrentProfessionalService) && !isVirtualVisitWorlflow
                    && CurrentProfessionalService != null && ActivePatient != null
                    && CurrentProfessionalService.PatientUniqueId.Equals(ActivePatientUniqueId)
                    && masterDataContext != null && masterDataContext.WorkflowType == WorkflowType.ConsultPatient;
            }

            return true;
        }

        /// <summary>
        /// Resends every selected service that is Pending and has no open professional-service
        /// workflow of its own, matched by workflow Key against the service UniqueId.
        /// </summary>
        [ValidationErrorHandling]
        protected virtual void ProfessionalServiceResendClaimCommandExecute()
        {
            IEnumerable<ProfessionalServiceDataContract> professionalServiceCollection = GetListSelectedProfessionalService(false, true);
            if (professionalServiceCollection.Any())
            {
                // Fetched once before the loop, so each selected item is checked against the same
                // snapshot of the patient's open workflows.
                List<IWorkflowDataContext> files = WorkflowClientController.RetrieveAllActiveSlaveWorkflowsForPatient(ViewModelFactory.ApplicationContext.ActivePatient.UniqueId)
                    .Where(wf => wf.IsProfessionalServiceWorkflow()).ToList();

                foreach (ProfessionalServiceDataContract professionalServices in professionalServiceCollection)
                {
                    // Example: selecting A (Pending, no open workflow), B (Pending, open workflow
                    // keyed B) and C (not Pending) resends only A; B and C are skipped without
                    // notice.
                    if (!files.Any(wf => wf.Key == professionalServices.UniqueId) && professionalServices.Status == RecordStatus.Pending)
                    {
                        ResendClaim(professionalServices.UniqueId, professionalServices.Number);
                    }
                }
            }
        }

        /// <summary>
        /// Same gate as delete, except that an active workflow of the three listed types blocks
        /// resending only when its Key is the current service's UniqueId, that is, when that very
        /// service is open.
        /// </summary>
        private bool ProfessionalServiceResendClaimCommandCanExecute()
        {
            if (ViewModelFactory.ApplicationContext.ActiveViewKey != ViewportViews.ProfessionalServices.ToString())
            {
                return false;
            }

            var isActiveFile = ViewModelFactory.ApplicationContext != null &&
                                       ViewModelFactory.ApplicationContext.ActiveWorkflow != null &&
                                       CurrentProfessionalService != null &&
                                       (ViewModelFactory.ApplicationContext.ActiveWorkflow.WorkflowType == WorkflowType.TherapeuticResultSpecificTestProfessionalService ||
                                        ViewModelFactory.ApplicationContext.ActiveWorkflow.WorkflowType == WorkflowType.PatientObservationSpecificTestProfessionalService ||
                                        ViewModelFactory.ApplicationContext.ActiveWorkflow.WorkflowType == WorkflowType.RxPatientPortalPatientRequestsProfessionalService) &&
                                        ViewModelFactory.ApplicationContext.ActiveWorkflow.Key == CurrentProfessionalService.UniqueId;

            var masterDataContext = WorkflowClientController.CurrentMasterWorkflowDataContext;

            // Any selection enables the command; the per-item Pending and open-workflow filtering
            // happens at execution time instead.
            if (!GetListSelectedProfessionalService().Any())
            {
                return !IsDeleted(CurrentProfessionalService) && !isActiveFile
                           && CurrentProfessionalService != null && ActivePatient != null
                           && CurrentProfessionalService.PatientUniqueId.Equals(ActivePatientUniqueId)
                           && masterDataContext != null && masterDataContext.WorkflowType == WorkflowType.ConsultPatient;
            }

            return true;
        }

        /// <summary>
        /// Acts only on CurrentProfessionalService, ignoring the multi-selection, and passes true
        /// for useOldRamqNumber to ResendClaim.
        /// </summary>
        [ValidationErrorHandling]
        protected virtual void ProfessionalServicesResendClaimWithOldRamqNumberCommandExecute()
        {
            var workflowsForActivePatient = WorkflowClientController.RetrieveAllActiveSlaveWorkflowsForPatient(ViewModelFactory.ApplicationContext.ActivePatient.UniqueId)
                .Where(wf => wf.IsProfessionalServiceWorkflow()).ToList();

            if (!workflowsForActivePatient.Any(wf => wf.Key == CurrentProfessionalService.UniqueId) &&
                CurrentProfessionalService.Status == RecordStatus.Pending)
            {
                ResendClaim(CurrentProfessionalService.UniqueId, CurrentProfessionalService.Number, true);
            }
        }

        /// <summary>
        /// Stricter than the other resend gates: any selection disables it, and the active patient
        /// must not be deceased and must hold an active card that InsuranceDataHandler.IsRamqCard
        /// accepts.
        /// </summary>
        private bool ProfessionalServicesResendClaimWithOldRamqNumberCommandCanExecute()
        {
            if (ViewModelFactory.ApplicationContext.ActiveViewKey != ViewportViews.ProfessionalServices.ToString())
            {
                return false;
            }

            var isActiveFile = ViewModelFactory.ApplicationContext != null &&
                                  ViewModelFactory.ApplicationContext.ActiveWorkflow != null &&
                                  CurrentProfessionalService != null &&
                                  (ViewModelFactory.ApplicationContext.ActiveWorkflow.WorkflowType == WorkflowType.TherapeuticResultSpecificTestProfessionalService
                                   ||
                                   ViewModelFactory.ApplicationContext.ActiveWorkflow.WorkflowType ==
                                   WorkflowType.PatientObservationSpecificTestProfessionalService
                                   ||
                                   ViewModelFactory.ApplicationContext.ActiveWorkflow.WorkflowType ==
                                   WorkflowType.RxPatientPortalPatientRequestsProfessionalService) &&
                                   ViewModelFactory.ApplicationContext.ActiveWorkflow.Key == CurrentProfessionalService.UniqueId;

            var masterDataContext = WorkflowClientController.CurrentMasterWorkflowDataContext;

            // Only one active card accepted as RAMQ needs to exist; a patient whose cards are all
            // inactive or not RAMQ falls through to false.
            if (!GetListSelectedProfessionalService().Any()
                && !IsDeleted(CurrentProfessionalService) && !isActiveFile
                && CurrentProfessionalService != null && ActivePatient != null
                && !ActivePatient.IsDeceased()
                && ActivePatient.PatientCardCollection != null
                && ActivePatient.PatientCardCollection.Any()
                && ActivePatient.PatientCardCollection.FirstOrDefault(pc => pc.Status.Equals(TypeState.Active) &&
                                                                                InsuranceDataHandler.IsRamqCard(pc.Card)) != null)
            {
                // Failing the ownership or consultation check here also ends at the final return
                // false.
                if (CurrentProfessionalService.PatientUniqueId.Equals(ActivePatientUniqueId)
                    && masterDataContext != null && masterDataContext.WorkflowType == WorkflowType.ConsultPatient)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Same filtering and loop as ProfessionalServiceResendClaimCommandExecute; ResendClaim is
        /// called without the old-number flag, so each eligible service produces the same update
        /// request as the standard resend.
        /// </summary>
        protected virtual void ProfessionalServicesResendClaimNihbCommandExecute()
        {
            IEnumerable<ProfessionalServiceDataContract> professionalServiceCollection = GetListSelectedProfessionalService(false, true);
            if (professionalServiceCollection.Any())
            {
                List<IWorkflowDataContext> files = WorkflowClientController.RetrieveAllActiveSlaveWorkflowsForPatient(ViewModelFactory.ApplicationContext.ActivePatient.UniqueId)
                    .Where(wf => wf.IsProfessionalServiceWorkflow()).ToList();

                foreach (ProfessionalServiceDataContract professionalServices in professionalServiceCollection)
                {
                    if (!files.Any(wf => wf.Key == professionalServices.UniqueId) && professionalServices.Status == RecordStatus.Pending)
                    {
                        ResendClaim(professionalServices.UniqueId, professionalServices.Number);
                    }
                }
            }
        }

        /// <summary>
        /// Mirrors ProfessionalServiceResendClaimCommandCanExecute condition for condition.
        /// </summary>
        private bool ProfessionalServicesResendClaimNihbCommandCanExecute()
        {
            if (ViewModelFactory.ApplicationContext.ActiveViewKey != ViewportViews.ProfessionalServices.ToString())
            {
                return false;
            }

            var isActiveFile = ViewModelFactory.ApplicationContext != null &&
                               ViewModelFactory.ApplicationContext.ActiveWorkflow != null &&
                               CurrentProfessionalService != null &&
                               (ViewModelFactory.ApplicationContext.ActiveWorkflow.WorkflowType == WorkflowType.TherapeuticResultSpecificTestProfessionalService ||
                               ViewModelFactory.ApplicationContext.ActiveWorkflow.WorkflowType == WorkflowType.PatientObservationSpecificTestProfessionalService ||
                               ViewModelFactory.ApplicationContext.ActiveWorkflow.WorkflowType == WorkflowType.RxPatientPortalPatientRequestsProfessionalService) &&
                               ViewModelFactory.ApplicationContext.ActiveWorkflow.Key == CurrentProfessionalService.UniqueId;

            var masterDataContext = WorkflowClientController.CurrentMasterWorkflowDataContext;

            if (!GetListSelectedProfessionalService().Any())
            {
                return !IsDeleted(CurrentProfessionalService) && !isActiveFile
                    && CurrentProfessionalService != null && ActivePatient != null
                    && CurrentProfessionalService.PatientUniqueId.Equals(ActivePatientUniqueId)
                    && masterDataContext != null && masterDataContext.WorkflowType == WorkflowType.ConsultPatient;
            }

            return true;
        }

        /// <summary>
        /// Sends a claim resend as an update carrying only the service's UniqueId and Number; no
        /// other fields of the service are filled in.
        /// </summary>
        private void ResendClaim(Guid professionalServiceUniqueId, long number, bool useOldRamqNumber = false)
        {
            var professionalService = new ProfessionalServiceDataContract
            {
                UniqueId = professionalServiceUniqueId,
                Number = number
            };

            var masterDataContext = WorkflowClientController.CurrentMasterWorkflowDataContext;

            // The master identifier goes through Clone, and the 'as' cast yields null if that
            // returns something other than a WorkflowMasterIdentifier, which drops the resend
            // below.
            var pharmacyVisitMasterIdentifier = (masterDataContext != null && masterDataContext.MasterIdentifier != null)
                ? masterDataContext.MasterIdentifier.Clone() as WorkflowMasterIdentifier
                : null;

            // Returns without any message when there is no master visit, its instance id is empty,
            // or the service id is empty.
            if (pharmacyVisitMasterIdentifier == null || pharmacyVisitMasterIdentifier.MasterInstanceId == Guid.Empty ||
                professionalServiceUniqueId == Guid.Empty)
            {
                return;
            }

            // The two true arguments are the same for every resend; only useOldRamqNumber differs
            // between callers.
            _updateProfessionalServiceWorkflowProxy.Update(professionalService, pharmacyVisitMasterIdentifier, true, true, useOldRamqNumber);
        }

        /// <summary>
        /// Raises CanExecuteChanged on each command so WPF re-evaluates its enabled state; a
        /// command left out of this list keeps its previous state when this runs.
        /// </summary>
        private void RefreshCommandBinding()
        {
            _attachScannedImagesCommand.RaiseCanExecuteChanged();
            _attachNotesCommand.RaiseCanExecuteChanged();
            _printingReceiptCommand.RaiseCanExecuteChanged();
            _printingReceiptAdvancedOptionCommand.RaiseCanExecuteChanged();
            _printReceiptPrintPreviewCommand.RaiseCanExecuteChanged();
            _printIncomeTaxReceiptCommand.RaiseCanExecuteChanged();

            _applyPriceCommand.RaiseCanExecuteChanged();
            _addInterventionAuthorizationCodeCommand.RaiseCanExecuteChanged();
            _createClinicalServiceCommand.RaiseCanExecuteChanged();
            _createClinicalServiceRxConsultActionTempCommand.RaiseCanExecuteChanged();
            _createOldAdministrativeServiceCommand.RaiseCanExecuteChanged();
            _clinicalServiceClaimOnlyCommand.RaiseCanExecuteChanged();
            // The administrative service commands are held in a dictionary; ToList copies its
            // values before raising on each.
            _createAdministrativeServiceCommands.Values.ToList().ForEach(c => c.RaiseCanExecuteChanged());
            _rxPatientPortalAddClinicalServiceCommand.RaiseCanExecuteChanged();
            _editProfessionalServiceCommand.RaiseCanExecuteChanged();
            _deleteProfessionalServiceCommand.RaiseCanExecuteChanged();
            _createAppointmentCommand.RaiseCanExecuteChanged();
            _createVirtualVisitCommand.RaiseCanExecuteChanged();

            _labTestClinicalServiceCreateCommand.RaiseCanExecuteChanged();

            _printProfessionalServiceDocumentsCommand.RaiseCanExecuteChanged();

            _printPatientFileNotesCommand.RaiseCanExecuteChanged();

            _professionalServiceResendClaimCommand.RaiseCanExecuteChanged();
            _professionalServicesResendClaimWithOldRamqNumberCommand.RaiseCanExecuteChanged();
            _professionalServicesResendClaimNihbCommand.RaiseCanExecuteChanged();
        }

        /// <summary>
        /// Answers a workflow print-preview request. If the request's default value is not a
        /// PrintingQueueDataContract nothing happens, and the request is not completed here.
        /// </summary>
        private void PrintPreview(InitializeRequestDataEventArgs e)
        {
            var file = e.RequestDataContract.DefaultValue as PrintingQueueDataContract;
            if (file != null)
            {
                // Faxes are attached only when the stored request data is an RxConsultActionFax
                // array; a missing entry or any other type leaves Faxes unchanged.
                e.WorkflowDataContext.TryGetRequestData("ProfessionalService.ProfessionalServiceWorkflow.RxConsultActionFaxDocument", out var rxConsultActionFaxDocument);
                if (rxConsultActionFaxDocument != null)
                {
                    if (rxConsultActionFaxDocument is RxConsultActionFax[] faxes)
                    {
                        file.Faxes = faxes;
                    }
                }

                // The workflow request is completed through SetData only when the preview invokes
                // CallBackCompleted, not at publish time.
                EventManager.Publish(new PrintPreviewEvent
                {
                    PrintingQueue = file,
                    CallBackCompleted = () => e.WorkflowDataContext.SetData(e.RequestName)
                });
            }
        }

        /// <summary>
        /// Ignores shortcuts while popups are open. The modifier test is an equality, so Ctrl alone
        /// matches but Ctrl+Shift does not.
        /// </summary>
        private void OnShortcutKeyEvent(ShortcutKeyEvent e)
        {
            if (e == null || e.PopupsOpen)
            {
                return;
            }
            if (e.Modifiers == ModifierKeys.Control && e.IsKeyDown)
            {
                switch (e.Key)
                {
                    case Key.G:
                        // Ctrl+G attaches notes only from the clinical services button context.
                        if (e.CommandContext == ButtonCommandContext.ClinicalServices && CanAttachNotes())
                        {
                            DoAttachNotes();
                        }
                        break;
                    case Key.E:
                        if (PrintReceiptCanExecute(false))
                        {
                            // Only Ctrl+E marks the event handled; the other shortcuts leave it
                            // for further handlers.
                            e.Handled = true;
                            PrintReceiptExecute(false);
                        }
                        break;
                    case Key.S:
                        // Ctrl+S saves and Ctrl+Q cancels, with no CanExecute check at this point.
                        SaveCancel(false);
                        break;
                    case Key.Q:
                        SaveCancel(true);
                        break;
                    default:
                        break;
                }
            }
        }

        private void SaveCancel(bool isCancel)
        {
            if (isCancel)
            {
                CancelCommandExecute();
            }
            else
            {
                SaveCommandExecute();
            }
        }

        #region Dashboard
        /// <summary>
        /// Plain flag with no logic of its own.
        /// </summary>
        public bool Subscribed { get; set; }

        /// <summary>
        /// Combines the professional services and virtual visit rescheduling flags with a bitwise
        /// OR.
        /// </summary>
        public SubscriptionType SubscriptionType => SubscriptionType.ProfessionalServices | SubscriptionType.RescheduleVirtualVisit;

        /// <summary>
        /// Of the dashboard callbacks only OnWorkflowRefresh acts; this one and the other handlers
        /// have empty bodies.
        /// </summary>
        public void OnWorkflowItemCollectionUpdated(object sender, List<IWorkflowDataContext> workflowDataContexts)
        {
        }

        public void OnMilestoneUpdated(object sender, MilestoneUpdateArgument milestoneUpdateArgument)
        {
        }

        public void OnWorkflowCreated(object sender, WorkflowCreateEventArgs e)
        {
        }

        public void OnWorkflowDeleted(object sender, WorkflowDeleteEventArgs e)
        {
        }

        /// <summary>
        /// Re-queries the attach-notes command on every refresh. The pricing reset event is
        /// published only when the refreshed workflow is a therapeutic-result test, is the same
        /// instance as _currentContext, and is not closable.
        /// </summary>
        public void OnWorkflowRefresh(object sender, WorkflowRefreshEventArgs e)
        {
            _attachNotesCommand.RaiseCanExecuteChanged();
            if (e != null &&
                e.DataContext != null &&
                e.DataContext.WorkflowType == WorkflowType.TherapeuticResultSpecificTestProfessionalService &&
                _currentContext != null && _currentContext.InstanceId == e.DataContext.InstanceId &&
                !e.DataContext.IsClosable)
            {
                EventManager.Publish(new ResetIsResetDetailPricingPricingPolicyEvent { });
            }
        }

        public void OnWorkflowRefreshNotifications(object sender, WorkflowRefreshEventArgs e)
        {
        }

        public void OnPrescriptionServicePersisted(object sender, PrescriptionServiceDataContract prescriptionService)
        {
        }
        #endregion
    }
}
