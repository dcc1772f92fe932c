/*
 * Loads a patient into the composite patient detail screen and carries out the patient workflow
 * commands: cancel, save, delete and copy. SetCurrentPatient works under a lock. It passes the
 * patient's collections to each child view model and starts controller lookups whose callbacks set
 * tab visibility and the delete restriction. It then restores dirty flags from the workflow
 * context and either re-activates the workflow or refreshes the shell and header. Saving builds a
 * composite data contract around a newly built patient instance, adds it to the workflow context,
 * and hands that context to the active workflow proxy. _workFlowDataContext is shared by save,
 * cancel and focus selection, and cancel sets it to null.
 */
using System;
using System.Linq;
using Infrastructure.Common.Extension;
using Infrastructure.DataContract;
using Infrastructure.DataContract.Workflow;
using Infrastructure.DataContract.Workflow.Enums;
using Infrastructure.Workflow.Client;
using Infrastructure.Workflow.Client.Enum;
using Infrastructure.Workflow.Client.Interface;
using Infrastructure.WPF.ViewModelService.DirtyFlag;
using Infrastructure.WPF.ViewModelService.Event;
using Infrastructure.WPF.ViewModelService.Validation;
using Microsoft.Practices.Prism.Commands;
using Microsoft.Practices.Prism.Logging;
using Microsoft.Practices.Prism.Regions;
using Unity;
using Pharmacy.Common;
using Pharmacy.DataContract.Common;
using Pharmacy.DataContract.DIS;
using Pharmacy.DataContract.File;
using Pharmacy.DataContract.Message.Workflow;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.TorsaTro;
using Pharmacy.Presentation.Composite;
using Pharmacy.Presentation.Container.Interface.Patient;
using Pharmacy.Presentation.DIS;
using Pharmacy.Presentation.Log;
using Pharmacy.Presentation.Log.OperationLogger;
using Pharmacy.Presentation.Module.Patient.Controllers.Interfaces;
using Pharmacy.Presentation.Module.Patient.Interface;
using Pharmacy.Presentation.Module.Patient.ViewModels;
using Pharmacy.Presentation.PrismEvent;
using Pharmacy.Presentation.ViewModel.Interface;
using Pharmacy.Presentation.ViewModelService.Navigation;
using Pharmacy.Presentation.ViewModelService.Persistence;
using Pharmacy.Presentation.Workflow;
using PropertyPath = System.Windows.PropertyPath;
using OperationLogger = Pharmacy.Presentation.Log.OperationLogger;

namespace Pharmacy.Presentation.Module.Patient.CompositeViewModels
{
    public partial class PatientDetailCompositeViewModel : CompositeViewModel, IViewModelNavigationService,
        IFocusHandler, IPatientDetailCompositeViewModel, IDashboardEventProvider
    {
        #region SetCurrentPatient

        public void SetCurrentPatient(PatientDataContract patient, IWorkflowDataContext workFlowDataContext)
        {
            // Holds _currentPatientLock for the whole load so two loads cannot interleave writes
            // to _currentPatient and the child view models. The metrics calls after the block run
            // outside the lock.
            lock (_currentPatientLock)
            {
                // Cleared on every load; nothing in this method sets it back.
                IsDisSearchEnabled = false;
                // Unless a navigation asked to keep the selected tab, each load goes back to the
                // first tab.
                if (_isNavigateToSelectedTabIndex == false)
                {
                    DetailsSelectedTabIndex = 0;
                }

                // A null patient is replaced by a new contract, so no later step dereferences
                // null.
                _currentPatient = patient ?? GetNewPatientDataContract();

                // A saved patient (non-empty UniqueId) starts with delete disabled. The callback
                // re-enables it only when the count, including deleted prescriptions, is zero: a
                // count of 3 keeps it disabled and 0 enables it. An unsaved patient, or one where
                // the setting allows it, gets delete enabled at once. CanDoDelete reads this flag.
                if (Guid.Empty != _currentPatient.UniqueId && EnableDeleteOnLocalPrescriptions == false)
                {
                    IsDeleteOnLocalPrescriptionsDisabled = true;
                    Controller.GetPrescriptionCountIncludingDeleted(_currentPatient.UniqueId,
                        delegate(int count) { IsDeleteOnLocalPrescriptionsDisabled = count > 0; });
                }
                else
                {
                    IsDeleteOnLocalPrescriptionsDisabled = false;
                }

                // The DIS profile is fetched once and shared by ClinicalInformation and
                // PatientVaccinations below.
                var disProfile =
                    DisDataHandler.GetPatientProfile(_currentPatient.ToDataContractBase(), 0);
                var currentClinicalInformation = _currentPatient.GetClinicalInformationItems();

                DemographicDetail.SetCurrentPatient(_currentPatient, true);
                ConsentDetail.SetPatientConsentData(_currentPatient);
                ClinicalInformation.SetCurrentClinicalInformation(_currentPatient.ClinicalInformation, disProfile);
                ProfessionalServiceGrid.SetProfessionalServiceGridData(_currentPatient.PatientProfessionalServiceCollection);
                // An empty clinical information list is passed as null in the first argument,
                // while the list itself is still passed further on.
                DispensingOptionGrid.SetCurrentClinicalInformation(
                    currentClinicalInformation.Any() ? currentClinicalInformation.ToArray() : null,
                    true,
                    false,
                    false,
                    currentClinicalInformation,
                    _currentPatient.IsCompliancePackPreparationFeeAtPatientFile,
                    _currentPatient.CompliancePackPreparationFee,
                    _currentPatient.CompliancePackPreparationFeeType);
                AuthorizationGrid.SetAuthorizationGridData(_currentPatient.AuthorizationCollection);
                Accounts.SetCurrentAccounts(_currentPatient.AccountCollection, _currentPatient.PersonalAccount);
                PaymentCards.SetCurrentPatientPaymentCards(_currentPatient.PatientPaymentCardCollection);
                AutoRefillPreferences.SetPatientAutoRefillPreferencesData(_currentPatient);
                PatientGroup.SetPatientDetailGroupData(_currentPatient.PatientGroups);
                PatientCareProvider.SetPatientDetailCareProviderData(_currentPatient.PatientCareProviders);
                PatientPersonalization.SetPatientPersonalizationData(_currentPatient.PersonalizationCollection);
                PillboxJustificationGrid.SetCurrentPillboxJustification(_currentPatient);
                ChronicServiceJustificationGrid.SetCurrentChronicServiceJustification(_currentPatient);
                PatientCompliancePackOutputs.SetCurrentCompliancePackOutputSummary(_currentPatient.CompliancePackOutputSummaries, _currentPatient.HasCompliancePackOutput);

                // Each optional tab is hidden first and shown only when its callback returns true,
                // so a tab from the previously loaded patient does not stay visible while the
                // lookup is pending.
                PatientAppointments.IsAppointmentsTabVisible = false;
                Controller.HasPatientAppointment(_currentPatient.UniqueId,
                    delegate(bool r) { PatientAppointments.IsAppointmentsTabVisible = r; });

                PatientTaskItems.IsTaskItemsTabVisible = false;
                Controller.PatientHasFollowUps(_currentPatient.UniqueId,
                    delegate(bool r) { PatientTaskItems.IsTaskItemsTabVisible = r; });

                // When the selected tab index is 6 after the reset above, task items are loaded
                // right away instead of waiting for a tab change.
                if (DetailsSelectedTabIndex == 6)
                {
                    PatientTaskItems.LoadPatientTaskItems(_currentPatient.UniqueId);
                }

                PatientDocuments.IsDocumentsTabVisible = false;
                Controller.PatientHasDocuments(_currentPatient.UniqueId,
                    delegate(bool r) { PatientDocuments.IsDocumentsTabVisible = r; });

                PatientDiscount.SetPatientDiscountData(_currentPatient);
                Coverage.SetCurrentPatientCards(_currentPatient.PatientCardCollection);
                PatientPricingPolicy.SetPatientPriceCodeData(_currentPatient);
                PatientIncidents.SetCurrentIncidents(_currentPatient.Incidents);
                PatientVaccinations.SetCurrentVaccines(_currentPatient.Vaccinations, disProfile);
                ScannedImages.SetPatientScannedImagesBrowserData(_currentPatient.ToDataContractBase());

                // Runs only when at least one standard consent has attached images. Images from
                // all consents are flattened into one array and sent to the scanned images
                // browser; consents with a null image list are skipped.
                if (_currentPatient.StandardPatientConsentCollection != null &&
                    _currentPatient.StandardPatientConsentCollection.Any())
                {
                    if (_currentPatient.StandardPatientConsentCollection.Any(p => p.AttachedImages != null && p.AttachedImages.Any()))
                    {
                        AttachedImageDataContract[] standardPatientConsentImages = null;

                            if (_currentPatient.StandardPatientConsentCollection != null)
                            {
                                standardPatientConsentImages =
                                    _currentPatient.StandardPatientConsentCollection.Where(pc => pc.AttachedImages != null).SelectMany(pc => pc.AttachedImages)
                                        .ToArray();
                            }
                            ScannedImages.RefreshPatientScannedImagesBrowser(standardPatientConsentImages);
                    }
                }

                PatientPortal.SetPatientDetailPatientPortalData(_currentPatient.TorsaTroPatient, _currentPatient.PharmacyLinkProfiles);

                // When the selected tab index is 4, the patient portal child gets focus after its
                // data is set.
                if (DetailsSelectedTabIndex == 4)
                {
                    PatientPortal.FocusPatientDetailPatientPortal();
                }

                // Dirty flags stored under "DirtyFlagCollection" are restored. A missing entry, or
                // one of another type, reaches RestoreDirtyFlags as null.
                if (workFlowDataContext != null)
                {
                    workFlowDataContext.TryGetRequestData("DirtyFlagCollection", out var dirtyFlag);
                    RestoreDirtyFlags(dirtyFlag as DirtyFlagCollectionDataContract);
                }

                // An empty property name tells WPF bindings that every property of this view model
                // changed.
                RaisePropertyChanged(string.Empty);

                // When the context belongs to a different master instance than the active
                // workflow, the active workflow context is set again and the method returns at
                // once. This skips the shell refresh, the header event and both metrics
                // completions at the end of the method.
                if (workFlowDataContext != null && WorkflowClientController.ActiveWorkflow != null && WorkflowClientController.ActiveWorkflow.MasterIdentifier != null && workFlowDataContext.Key != Guid.Empty && workFlowDataContext.Key != WorkflowClientController.ActiveWorkflow.MasterIdentifier.MasterInstanceId)
                {
                    WorkflowClientController.SetActiveWorkflowContext(new ActiveWorkflowParameters(WorkflowClientController.ActiveWorkflow), false, null);
                    return;
                }
                else
                {
                    if (workFlowDataContext != null)
                    {
                        // For UpdatePatient with an existing update file, the shell shows a clone
                        // of the updated patient, or _currentPatient if none is returned. Other
                        // workflow types refresh with _currentPatient. A null context refreshes
                        // nothing here.
                        if (workFlowDataContext.WorkflowType == WorkflowType.UpdatePatient &&
                            WorkflowClientController.IsUpdatePatientFileExist(workFlowDataContext.InstanceId) != null)
                        {
                            var updateWorkflowDataContext = WorkflowClientController.IsUpdatePatientFileExist(workFlowDataContext.InstanceId);
                            if (updateWorkflowDataContext != null)
                            {
                                var updatedPatient = updateWorkflowDataContext.GetUpdatedPatientDataContract(true);
                                ShellPatientDetailViewModel.RefreshPatient(updatedPatient != null ? updatedPatient.Clone() as PatientDataContract : _currentPatient);
                            }
                        }
                        else
                        {
                            ShellPatientDetailViewModel.RefreshPatient(_currentPatient);
                        }
                    }
                }

                // IsFromMergeUnmergeWorkflow is false when there is no workflow context.
                var refreshPatientDetailHeaderEvent = new RefreshPatientDetailHeaderEvent
                {
                    PatientDataContract = _currentPatient,
                    IsLoaded = true,
                    IsFromMergeUnmergeWorkflow = workFlowDataContext != null && workFlowDataContext.IsFromMergeUnmergeWorkflow
                };

                // The event is published only when an active patient exists or the master workflow
                // is CreatePatient. The local header refresh after it runs in every case.
                var displayRefreshPatientHeader =
                    ViewModelFactory.ApplicationContext.ActivePatient != null  
                    || (WorkflowClientController.CurrentMasterWorkflowDataContext != null
                        && WorkflowClientController.CurrentMasterWorkflowDataContext.WorkflowType == WorkflowType.CreatePatient);

                if (displayRefreshPatientHeader)
                {
                    EventManager.Publish(refreshPatientDetailHeaderEvent);
                }

                RefreshPatientDetailHeader(refreshPatientDetailHeaderEvent);
            }

            // Completes both display metrics only when the method reaches its end; the early
            // return above skips them.
            OperationLogger.MetricsLogger.CompleteMetricsLog(MetricsType.DisplayPatientView);
            OperationLogger.MetricsLogger.CompleteMetricsLog(MetricsType.DisplaySelectedPatient);
        }

        /// <summary>
        /// Refreshes the shell only when the current patient belongs to the active workflow. That
        /// holds when the master instance id equals the patient's UniqueId, both non-empty. It also
        /// holds when the patient is unsaved (Guid.Empty) inside a CreatePatient workflow with a
        /// non-empty master id. The shell receives a new instance built by GetCurrentPatient, not
        /// the stored _currentPatient. With preAuthorizedRefillStatusOnly set, only the
        /// pre-authorized refill part is refreshed.
        /// </summary>
        public void RefreshPatientHeader(bool preAuthorizedRefillStatusOnly = false)
        {
            var workflow = WorkflowClientController?.ActiveWorkflow;
            if (workflow == null || CurrentPatient == null)
            {
                return;
            }
            var patientUniqueId = CurrentPatient.UniqueId;
            var isPatientPattern = workflow.MasterIdentifier != null && workflow.MasterIdentifier.MasterInstanceId != Guid.Empty &&
                                   patientUniqueId != Guid.Empty &&
                                   workflow.MasterIdentifier.MasterInstanceId == patientUniqueId;
            var isNewPatientPattern =
                            //New patient workflow not saved yet
                            patientUniqueId == Guid.Empty && workflow.MasterIdentifier != null &&
                            workflow.MasterIdentifier.MasterInstanceId != Guid.Empty &&
                            workflow.WorkflowType == WorkflowType.CreatePatient;
            if (isPatientPattern || isNewPatientPattern)
            {
                if (preAuthorizedRefillStatusOnly)
                {
                    ShellPatientDetailViewModel.RefreshPatientPreAuthorizedRefills(GetCurrentPatient());
                }
                else
                {
                    ShellPatientDetailViewModel.RefreshPatient(GetCurrentPatient());
                }
            }
        }

        /// <summary>
        /// Resolved from the container on every access; nothing is cached here.
        /// </summary>
        private IShellPatientDetailViewModel ShellPatientDetailViewModel
        {
            get
            {
                return ViewModelFactory.ViewModelContainer.Resolve<IShellPatientDetailViewModel>();
            }
        }

        public PatientDataContract CurrentPatient => _currentPatient;

        #endregion

        #region Cancel

        /// <summary>
        /// Cancel needs a visible, enabled view and a proxy that accepts cancelling the current
        /// workflow context.
        /// </summary>
        public bool CanDoCancel()
        {
            return Visible && _activePatientWorkflowProxy != null && _activePatientWorkflowProxy.CanCancelPatient(_workFlowDataContext) && IsEnabled;
        }

        /// <summary>
        /// Focus is set before _workFlowDataContext is set to null, so SetFocus still picks its
        /// field by workflow type. Dirty flags are cleared before the proxy cancels. After this,
        /// CanDoSave is false until a new context is assigned.
        /// </summary>
        public void DoCancel()
        {
            if (CanDoCancel())
            {
                IsInError = false;
                SetFocus();
                ClearDirtyFlags();
                _activePatientWorkflowProxy.CancelSavePatient(_workFlowDataContext);
                _workFlowDataContext = null;
                RaisePropertyChangedIsRequiredFieldVisible();
            }
        }

        #endregion

        public void SetFocus()
        {
            SetFocus(true);
        }

        /// <summary>
        /// Does nothing while the view is inactive. With no workflow context, or a workflow type
        /// other than those below, focus goes to LastName. For CreatePatient, a copy from an
        /// existing patient focuses FirstName, and a patient with PHN entries focuses PhoneNumber.
        /// With normalFocus false and a last name already entered, the method returns so focus is
        /// left unchanged; otherwise focus goes to LastName. Update and merge workflows pass
        /// "[NoFocus]".
        /// </summary>
        private void SetFocus(bool normalFocus)
        {
            if (ViewState == ViewState.Inactive)
            {
                return;
            }

            var focusName = "LastName";
            if (_workFlowDataContext != null)
            {
                switch (_workFlowDataContext.WorkflowType)
                {
                    case WorkflowType.CreatePatient:
                        var createPatientSource =
                            _workFlowDataContext.GetDataContract(true, new Infrastructure.Workflow.Client.WorkflowDataContextExtensions.RequestName("CreatePatientSource"), false) as CreatePatientSourceDataContract;
                        if (createPatientSource != null && createPatientSource.SourceType == CreatePatientSourceType.Patient && createPatientSource.SourceUniqueId != Guid.Empty)
                        {
                            focusName = "FirstName";
                        }
                        else if (CurrentPatient != null && CurrentPatient.PhnCollection != null &&
                                 CurrentPatient.PhnCollection.Any())
                        {
                            focusName = "PhoneNumber";
                        }
                        else if (!normalFocus && CurrentPatient != null && !string.IsNullOrEmpty(CurrentPatient.LastName))
                        {
                            return; // Do not erase focus
                        }
                        else
                        {
                            focusName = "LastName";
                        }
                        break;
                    case WorkflowType.UpdatePatient:
                    case WorkflowType.MergePatient:
                        focusName = "[NoFocus]";
                        break;
                }
            }

            DemographicDetail.SetFocusOn(focusName);
        }

        #region Save

        /// <summary>
        /// Save needs an active workflow context, no save already running, proxy approval, a
        /// composite not marked SaveDisabled, an enabled view and no patient load in progress.
        /// </summary>
        public bool CanDoSave()
        {
            return Visible && _workFlowDataContext != null && _workFlowDataContext.State == WorkflowState.Active &&
                   _activePatientWorkflowProxy != null && !_isSaving && _activePatientWorkflowProxy.CanSavePatient(_workFlowDataContext) && IsSaveEnabled(_workFlowDataContext) && IsEnabled && !LoadingCurrentPatient;
        }

        /// <summary>
        /// The composite may be stored wrapped in WorkingWorkflowDataContract or bare, and both
        /// shapes are unwrapped. A missing entry or null context counts as enabled. An entry of any
        /// other type counts as disabled.
        /// </summary>
        private static bool IsSaveEnabled(IWorkflowDataContext workflowDataContext)
        {
            if (workflowDataContext == null)
            {
                return true;
            }

            workflowDataContext.TryGetRequestData("Patient.CreatePatient.PatientCompositeDataContract", out var patientCompositeObject);
            if (patientCompositeObject != null)
            {
                var isWorkingWorkflowDataContract = patientCompositeObject as WorkingWorkflowDataContract<WorkflowPatientCompositeDataContract>;
                var patientCompositeDataContract = isWorkingWorkflowDataContract != null ? isWorkingWorkflowDataContract.DataContract : patientCompositeObject as WorkflowPatientCompositeDataContract;
                return patientCompositeDataContract != null && !patientCompositeDataContract.SaveDisabled;
            }

            return true;
        }

        /// <summary>
        /// _isSaving is set and the command re-queried before taking the lock, so the save button
        /// disables during the save. The finally block resets both even when submission throws. The
        /// metric is SaveNewPatient for an unsaved patient (Guid.Empty) and SaveExistingPatient
        /// otherwise.
        /// </summary>
        [ValidationErrorHandling]
        public void DoSave()
        {
            if (!CanDoSave())
            {
                return;
            }

            try
            {
                _isSaving = true;
                OperationLogger.MetricsLogger.StartMetricsLog(_currentPatient.UniqueId == Guid.Empty ? MetricsType.SaveNewPatient : MetricsType.SaveExistingPatient);
                _savePatientCommand.RaiseCanExecuteChanged();
                lock (_savePatientLock)
                {
                    IsInError = false;

                    // The not-found mark is removed before the flag is read back, so a reactivated
                    // patient is saved with IsPatientNotFoundOnDis reflecting the removal.
                    if (ReactivatePatientToDis)
                    {
                        DisDataHandler.RemovePatientNotFoundOnDis(_currentPatient.UniqueId);
                    }

                    CurrentPatient.IsPatientNotFoundOnDis = DisDataHandler.IsPatientNotFoundOnDis(_currentPatient.UniqueId);

                    SubmitPatientDataContract();
                }
            }
            finally
            {
                _isSaving = false;
                _savePatientCommand.RaiseCanExecuteChanged();
            }
        }

        #endregion Save

        #region Delete Patient

        /// <summary>
        /// Delete also depends on the prescription-count check started in SetCurrentPatient; it
        /// stays blocked while that flag is true.
        /// </summary>
        private bool CanDoDelete()
        {
            return Visible && ViewModelFactory.ApplicationContext.ActivePatient != null &&
                   ConsultPatientWorkflowIsClosable() && !IsDeleteOnLocalPrescriptionsDisabled;
        }

        /// <summary>
        /// Deletes the patient identified by the current master workflow's identifier, not by
        /// _currentPatient.
        /// </summary>
        private void DoDelete()
        {
            _deletePatientWorkflowProxy.DeletePatient(WorkflowClientController.CurrentMasterWorkflowDataContext.MasterIdentifier);
        }

        /// <summary>
        /// Not closable when there is no master workflow context or while importing from a linked
        /// pharmacy.
        /// </summary>
        protected bool ConsultPatientWorkflowIsClosable()
        {
            var currentPatientWorkflowContext = WorkflowClientController.CurrentMasterWorkflowDataContext;
            return currentPatientWorkflowContext != null && currentPatientWorkflowContext.IsClosable && !IsImportingFromLinkedPharmacy;
        }

        #endregion

        #region Copy Patient

        private bool CanCopyPatient()
        {
            return ViewModelFactory.ApplicationContext.ActivePatient != null;
        }

        /// <summary>
        /// The source type Patient with this UniqueId is what SetFocus detects in CreatePatient to
        /// focus FirstName in the new file.
        /// </summary>
        private void DoCopyPatient()
        {
            SetFocus();
            WorkflowClientController.StartCreationPatientFile(new CreationPatientFileParameter(new CreatePatientSourceDataContract { SourceType = CreatePatientSourceType.Patient, SourceUniqueId = _currentPatient.UniqueId }));
        }

        #endregion

        /// <summary>
        /// Returns null with no patient. Otherwise it returns a new instance seeded with UniqueId
        /// and filled by Convert from CurrentPatient.
        /// </summary>
        public PatientDataContract GetCurrentPatient()
        {
            if (CurrentPatient == null)
            {
                return null;
            }

            var currentPatient = new PatientDataContract
            {
                UniqueId = CurrentPatient.UniqueId
            };

            Convert(CurrentPatient, ref currentPatient);
            return currentPatient;
        }

        /// <summary>
        /// Returns null with no patient. Otherwise the array stays null unless AssignDataContext
        /// assigns it from Coverage.
        /// </summary>
        public PatientCardDataContract[] GetCurrentPatientCardCollection()
        {
            if (CurrentPatient == null)
            {
                return null;
            }
            PatientCardDataContract[] patientCardCollection = null;
            AssignDataContext(Coverage, ref patientCardCollection);
            return patientCardCollection;
        }

        /// <summary>
        /// With no patient this returns an empty composite instead of null, so callers always
        /// receive an object.
        /// </summary>
        private WorkflowPatientCompositeDataContract GetCurrentPatientComposite()
        {
            if (CurrentPatient == null)
            {
                return new WorkflowPatientCompositeDataContract();
            }

            var currentPatient = GetCurrentPatient();

            return new WorkflowPatientCompositeDataContract
            {
                Patient = currentPatient,
                TorsaTroSyncData = TorsaTroSyncData
            };

        }

        /// <summary>
        /// Re-checks the proxy because the same state may have changed since CanDoSave. For
        /// MergePatient the composite is wrapped in WorkingWorkflowDataContract and marked
        /// IsSubmitted. Other workflows store it bare. SavePatient then receives the context
        /// holding that data.
        /// </summary>
        private void SubmitPatientDataContract()
        {
            if (_activePatientWorkflowProxy != null && _activePatientWorkflowProxy.CanSavePatient(_workFlowDataContext))
            {
                SetFocus();
                var patientComposite = GetCurrentPatientComposite();

                if (_workFlowDataContext.WorkflowType == WorkflowType.MergePatient)
                {
                    _workFlowDataContext.TryAddRequestData(
                        _activePatientWorkflowProxy.GetPatientDataContractRequest(),
                        new WorkingWorkflowDataContract<WorkflowPatientCompositeDataContract>(patientComposite) { IsSubmitted = true });
                }
                else
                {
                    _workFlowDataContext.TryAddRequestData(
                    _activePatientWorkflowProxy.GetPatientDataContractRequest(),
                    patientComposite);
                }

                _activePatientWorkflowProxy.SavePatient(_workFlowDataContext);
            }
        }
    }
}
