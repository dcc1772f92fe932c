/*
 * Handles the end of workflows for the controller, mainly slave workflows.
 * ManageSlaveWorkflowEnded takes each WorkflowEnd, picks a Process* handler by its WorkflowType,
 * and then removes the slave from its master. The handlers read and change shared controller state
 * (CurrentMasterWorkflowDataContext, WorkflowList, ActiveWorkflow, _lastWorkflowBeforePrint and
 * the active user in _applicationContext) to reopen the patient file, group consultation or search
 * screen, or to restore the active workflow. Other handlers reset the workflow context or open a
 * screen for further workflow kinds. The rest of the file builds a transfer request from a
 * linked-pharmacy import event and hooks a proxy's lifecycle events to this controller.
 */
using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.Linq;
using Common.Logging;
using Infrastructure.DataContract.DIS;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Security;
using Infrastructure.DataContract.Workflow;
using Infrastructure.Interface;
using Infrastructure.Interface.Workflow;
using Infrastructure.WPF.PrismEvent;
using Infrastructure.Workflow.Client;
using Infrastructure.Workflow.Client.Interface;
using Microsoft.Practices.Prism.Commands;
using Pharmacy.DataContract.Group;
using Pharmacy.DataContract.Message.Workflow;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.Prescription;
using Pharmacy.DataContract.Workflow;
using Pharmacy.DataContract.Workflow.Definition;
using Pharmacy.Presentation.Context;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.Log.OperationLogger;
using Pharmacy.Presentation.PrismEvent;
using Pharmacy.Presentation.Providers;
using Pharmacy.Presentation.Workflow.Event;
using Telerik.Windows.Controls;

namespace Pharmacy.Presentation.Workflow
{
    public partial class WorkflowClientController : ModuleWorkflowProxyFactory, IWorkflowSlaveEventProvider, IWorkflowClientController, IWorkflowProxyBase, IWorkflowDataContextProvider, IPresentationService
    {
        #region Methods

        #region Private/Protected Methods
        /// <summary>
        /// Routes a finished slave workflow. If the slave belongs to a master other than the
        /// current one, only AcgPerio gets processing and the slave is dropped. Otherwise the
        /// handler's result decides whether the active context is forced back to the current
        /// master. Every handler called from the switch returns true, so that reset only happens
        /// for workflow types the switch does not list.
        /// </summary>
        protected void ManageSlaveWorkflowEnded(WorkflowEnd workflowEnd)
        {
            // Slave Workflow
            if (CurrentMasterWorkflowDataContext == null || !CurrentMasterWorkflowDataContext.InstanceId.Equals(workflowEnd.MasterWorkflowInstanceId))
            {
                // The master is not on screen, so the handler's result is ignored. Its branch for
                // the owner still acts on the current master's patient file.
                if (workflowEnd.Type == WorkflowType.AcgPerio)
                {
                    ProcessUpdatePatientWorkflowEnd(workflowEnd);
                }
                RemoveSlaveWorkflow(workflowEnd.MasterWorkflowInstanceId, workflowEnd.WorkflowInstanceId);
                return;
            }

            // Stays false for any WorkflowType that no case matches, such as a type added later
            // without a case here.
            var processSucceeded = false;

            switch (workflowEnd.Type)
            {
                case WorkflowType.AcgPerio:
                    {
                        processSucceeded = ProcessUpdatePatientWorkflowEnd(workflowEnd);
                        break;
                    }
                case WorkflowType.MergePatient: // merge patient
                case WorkflowType.UnMergePatient: // unmerge patient
                    {
                        processSucceeded = ProcessMergeUnmergePatientWorkflowEnd(workflowEnd);
                        break;
                    }
                // Patient update slaves under the current master need no follow-up here and count
                // as handled.
                case WorkflowType.UpdatePatient: // update patient workflow
                case WorkflowType.UpdateRxPatient: // update patient
                case WorkflowType.UpdateRxPatientFromConsultation: // update patient
                    {
                        processSucceeded = true;
                        // Do Nothing
                        break;
                    }
                case WorkflowType.CreateProfessionalService:
                case WorkflowType.UpdateProfessionalService:
                case WorkflowType.PatientAssessment:
                    {
                        processSucceeded = ProcessProfessionalServiceWorkflowEnd(workflowEnd);
                        break;
                    }

                case WorkflowType.ManualDelivery:
                case WorkflowType.QuantityAdministered:
                case WorkflowType.ClarificationOfItems:
                case WorkflowType.Clarification:
                case WorkflowType.CreationDrugAtcWeight:
                case WorkflowType.AtcWeightException:
                case WorkflowType.CreationDrugOtherWeight:
                case WorkflowType.OtherWeightException:
                case WorkflowType.Descriptive:
                case WorkflowType.DispenseHistory:
                case WorkflowType.OpiotcException:
                case WorkflowType.UpdateRxAtcWeight:
                case WorkflowType.UpdateRxOtherWeight:
                case WorkflowType.EditPrescription:
                case WorkflowType.CreatePrescription:
                case WorkflowType.UpdatePrescription:
                case WorkflowType.DeletePrescription:
                case WorkflowType.ReprintImageDispense:
                case WorkflowType.RxPrepRecipe:
                    {
                        processSucceeded = ProcessPrescriptionWorkflowEnd(workflowEnd);
                        break;
                    }
                case WorkflowType.ConsultPrescription:
                    {
                        processSucceeded = ProcessConsultPrescriptionWorkflowEnd(workflowEnd);
                        break;
                    }
                // Printing without consultation and split invoice slaves need no view change and
                // count as handled.
                case WorkflowType.PrintingWithoutConsultation:
                    {
                        processSucceeded = true;
                        break;
                    }

                case WorkflowType.GroupBatchRefill:
                case WorkflowType.BatchPrinting:
                case WorkflowType.BatchSendToDispenser:
                case WorkflowType.BatchSendNotification:
                    {
                        processSucceeded = ProcessGroupBatchWorkflowEnd(workflowEnd);
                        break;
                    }
                case WorkflowType.SplitInvoiceMed:
                    {
                        processSucceeded = true;
                        break;
                    }

                case WorkflowType.Transaction:
                    {
                        processSucceeded = ProcessTransactionWorkflowEnd(workflowEnd);
                        break;
                    }

                case WorkflowType.CreateCarePlanNote:
                case WorkflowType.UpdateCarePlanNote:
                    {
                        processSucceeded = ProcessCarePlanNoteWorkflowEnd(workflowEnd);
                        break;
                    }
            }

            if (!processSucceeded)
            {
                // Only reached for unmatched types. The second argument forces the context switch
                // back to the current master so the user is not left on the ended slave.
                SetActiveWorkflowContext(new ActiveWorkflowParameters(CurrentMasterWorkflowDataContext), true);
            }

            // Removal comes after the handler because ProcessPrescriptionWorkflowEnd still looks
            // this slave up in WorkflowList's Slave entries to decide whether to reactivate the
            // master.
            RemoveSlaveWorkflow(workflowEnd.MasterWorkflowInstanceId, workflowEnd.WorkflowInstanceId);
        }
        /// <summary>
        /// True when the active user owns the ended workflow, or when that workflow is the one now
        /// active even if another user owns it.
        /// </summary>
        private bool IsOwnerActiveWorkflow(WorkflowEnd workflowEnd)
        {
            return ((workflowEnd.OwnerUniqueId).Equals(_applicationContext.ActiveUser.UserUid)) || IsActiveWorkflow(workflowEnd);
        }

        /// <summary>
        /// Compares instance ids. With no active workflow the ended one cannot be active, so this
        /// returns false.
        /// </summary>
        private bool IsActiveWorkflow(WorkflowEnd workflowEnd)
        {
            if (ActiveWorkflow == null) return false;
            return ActiveWorkflow.InstanceId.Equals(workflowEnd.WorkflowInstanceId);
        }

        /// <summary>
        /// Reopens the current patient file without switching views after a professional service or
        /// assessment slave ends. This is skipped when the slave reports it created a prescription
        /// or when the user neither owns it nor has it active. The CreatedPrescription output is
        /// read as a bool only when the key is present.
        /// </summary>
        private bool ProcessProfessionalServiceWorkflowEnd(WorkflowEnd workflowEnd)
        {
            var hasCreations = workflowEnd.Outputs != null && workflowEnd.Outputs.ContainsKey("CreatedPrescription") && (bool)workflowEnd.Outputs["CreatedPrescription"];
            if (IsOwnerActiveWorkflow(workflowEnd) && !hasCreations)
            {
                // Uses CurrentMasterWorkflowDataContext.Key without a null check. The caller
                // has already matched the current master to this workflow's master.
                StartConsultationPatientFile(
                    new ConsultationPatientFileParameter((Guid)CurrentMasterWorkflowDataContext.Key)
                    {
                        MustIgnoreViewSwitching = true
                    });
            }
            return true;
        }

        /// <summary>
        /// Handles the end of prescription-related slaves in three steps. First, under British
        /// Columbia DIS, a ConsultPatient master is asked to refresh its PHN view. Second, if the
        /// slave was not cancelled and belongs to the user or is active, the workflow that was
        /// active before printing is restored, or the master is made active. Third, a creation
        /// event is published when a prescription was created.
        /// </summary>
        private bool ProcessPrescriptionWorkflowEnd(WorkflowEnd workflowEnd)
        {
            if (_applicationContext.IsDisProvinceActivated(EnumCanadaProvince.BritishColumbia))
            {
                //Process the event In master phn control View
                if (WorkflowList.FirstOrDefault(master => master.Key.Equals(workflowEnd.MasterWorkflowInstanceId)).Value.Master.WorkflowType == WorkflowType.ConsultPatient)
                {
                    // The event is keyed to the master instance, so only that master's view
                    // handles it.
                    EventManager.PublishToKeyIdentifier(new NmsAskOtherTypeRefreshPhnEvent(), workflowEnd.MasterWorkflowInstanceId);
                }
            }

            if (IsOwnerActiveWorkflow(workflowEnd) && workflowEnd.State != WorkflowState.Cancelled)
            {
                // The output is cast with "as", so a value of another type is treated as no
                // created prescription.
                var createdPrescription = workflowEnd.Outputs != null && workflowEnd.Outputs.ContainsKey("CreatedPrescription") ?
                                          workflowEnd.Outputs["CreatedPrescription"] as PrescriptionServiceDataContract : null;
                // A non-empty pack id marks an emergency administration. For these the method
                // returns before any reactivation and before the creation event is published.
                if (createdPrescription != null && createdPrescription.IsEmergencyDrugAdministrationAdministrativeService()
                    && createdPrescription.PrescriptionSpecific.EmergencyDrugProductPackUniqueId != null
                    && createdPrescription.PrescriptionSpecific.EmergencyDrugProductPackUniqueId != Guid.Empty)
                {
                    // Emergency drug administration should not go to dispensing administrative and it's detection should be the first priority... 
                    return true;
                }

                // Takes the return-from-print path when four things hold: the type supports
                // printing, a pre-print workflow was saved, it belongs to the same master, and it
                // is still listed among that master's slaves. It then reactivates that workflow
                // and clears the saved reference so it is used only once.
                if (_printWorkflowTypeSupported.Contains(workflowEnd.Type) && _lastWorkflowBeforePrint != null && (workflowEnd.MasterWorkflowInstanceId == _lastWorkflowBeforePrint.MasterUniqueId && WorkflowList[workflowEnd.MasterWorkflowInstanceId].Slave.Any(i => i.Key == _lastWorkflowBeforePrint.InstanceId)))
                {
                    SetActiveWorkflow(_lastWorkflowBeforePrint, false);
                    _lastWorkflowBeforePrint = null;
                }
                else if (workflowEnd.Type != WorkflowType.RxPrepRecipe || _lastWorkflowBeforePrint != null || !WorkflowList[workflowEnd.MasterWorkflowInstanceId].Slave.Any(i => i.Key == workflowEnd.WorkflowInstanceId)
                         || !DoNotSetActiveWorkflowContext(WorkflowList[workflowEnd.MasterWorkflowInstanceId].Slave.First(i => i.Key == workflowEnd.WorkflowInstanceId).Value))
                {
                    SetActiveWorkflowWithoutManageView(GetMasterWorkflowDataContext(workflowEnd.MasterWorkflowInstanceId));
                }

                if (createdPrescription != null)
                {
                    _eventManager.Publish(new PrescriptionServiceCreationCompleteEvent());
                }
            }
            return true;
        }

        /// <summary>
        /// Returns true only for an RxPrepRecipe context whose Tags array reaches the printing tag
        /// index and holds a value that bool.TryParse reads as true. For example, with tagIndex 2,
        /// Tags of length 2 gives false. Tags[2] = "True" gives true. "yes" fails to parse and
        /// gives false.
        /// </summary>
        public static bool DoNotSetActiveWorkflowContext(IWorkflowDataContext workflowDataContext)
        {
            var tagIndex = WorkflowTagDefinition.PrintingDoNotSetActiveWorkflowContext.Index;

            if (
                workflowDataContext == null ||
                workflowDataContext.WorkflowType != WorkflowType.RxPrepRecipe ||
                workflowDataContext.Tags == null ||
                workflowDataContext.Tags.Length <= tagIndex
                )
            {
                // A null context, another workflow type, or missing or too-short tags all mean the
                // context may be set as usual.
                return false;
            }

            bool value;

            return bool.TryParse(workflowDataContext.Tags[tagIndex], out value) && value;
        }


        /// <summary>
        /// After a patient update ends, the owning user's current patient file is restarted with
        /// PatientUpdateFinished. A matching ConsultPatient master is first flagged for refresh. If
        /// another user owns the update, that user's ConsultPatient master restores its stash and
        /// is refreshed through an event instead.
        /// </summary>
        private bool ProcessUpdatePatientWorkflowEnd(WorkflowEnd workflowEnd)
        {
            if ((workflowEnd.OwnerUniqueId).Equals(_applicationContext.ActiveUser.UserUid))
            {
                if (CurrentMasterWorkflowDataContext != null &&
                    CurrentMasterWorkflowDataContext.Key != null)
                {
                    // The refresh flag is set only when the current master is a patient
                    // consultation for the same patient key as the ended update.
                    if (CurrentMasterWorkflowDataContext.WorkflowType.Equals(WorkflowType.ConsultPatient)
                        && workflowEnd.Key == CurrentMasterWorkflowDataContext.Key)
                    {
                        CurrentMasterWorkflowDataContext.SetData("ConsultPatientRefreshRequest", true);
                    }
                    // Runs whenever the current master has a key, even when it is not a
                    // ConsultPatient or is for another patient.
                    StartConsultationPatientFile(
                        new ConsultationPatientFileParameter((Guid)CurrentMasterWorkflowDataContext.Key, true) { PatientUpdateFinished = true });
                }
            }
            else
            {
                // Looks up the ended workflow's own master, not the current one, since the update
                // was not run by this user.
                var masterWf = WorkflowList.FirstOrDefault(master => master.Key.Equals(workflowEnd.MasterWorkflowInstanceId));
                if (masterWf.Value.Master.WorkflowType == WorkflowType.ConsultPatient)
                {
                    masterWf.Value.Master.RetrieveStash("ConsultPatientRetrieveStash");
                    _eventManager.Publish(new WorkflowItemRefreshEvent() { WorkflowItem = masterWf.Value.Master });
                }

            }
            return true;
        }

        /// <summary>
        /// Works like the patient-update handler but for merge and unmerge. In both branches it
        /// also stops the DIS wait for the next refresh. In the owner branch it marks the context
        /// as coming from merge or unmerge and forces the prescriptions to reload. Patient notes
        /// are refreshed in every case.
        /// </summary>
        private bool ProcessMergeUnmergePatientWorkflowEnd(WorkflowEnd workflowEnd)
        {
            if ((workflowEnd.OwnerUniqueId).Equals(_applicationContext.ActiveUser.UserUid))
            {
                if (CurrentMasterWorkflowDataContext != null &&
                    CurrentMasterWorkflowDataContext.Key != null)
                {
                    // Set before the restart below so the reopened consultation can tell that a
                    // merge or unmerge caused it.
                    CurrentMasterWorkflowDataContext.IsFromMergeUnmergeWorkflow = true;
                    if (CurrentMasterWorkflowDataContext.WorkflowType.Equals(WorkflowType.ConsultPatient))
                    {
                        CurrentMasterWorkflowDataContext.RetrieveStash("ConsultPatientRetrieveStash");
                        CurrentMasterWorkflowDataContext.SetData("ConsultPatient.DisStopWaitForNextRefresh", true);
                    }

                    StartConsultationPatientFile(
                        new ConsultationPatientFileParameter((Guid)CurrentMasterWorkflowDataContext.Key, true)
                        {
                            PatientUpdateFinished = true,
                            ForcePrescriptionReload = true
                        });
                }
            }
            else
            {
                var masterWf = WorkflowList.FirstOrDefault(master => master.Key.Equals(workflowEnd.MasterWorkflowInstanceId));
                if (masterWf.Value.Master.WorkflowType == WorkflowType.ConsultPatient)
                {
                    masterWf.Value.Master.RetrieveStash("ConsultPatientRetrieveStash");
                    masterWf.Value.Master.SetData("ConsultPatient.DisStopWaitForNextRefresh", true);
                    _eventManager.Publish(new WorkflowItemRefreshEvent() { WorkflowItem = masterWf.Value.Master });
                }
            }
            // Published whichever branch ran, because merging or unmerging can change which notes
            // belong to the patient.
            _eventManager.Publish(new RefreshPatientNotesEvent());
            return true;
        }

        /// <summary>
        /// Cancelled creation goes back to patient search. Completed creation with a CreatedPatient
        /// output opens the new patient's file and skips consent validation. Any other state, or a
        /// completed one without that output, returns false.
        /// </summary>
        private bool ProcessCreatePatientWorkflowEnd(WorkflowEnd workflowEnd)
        {
            if (workflowEnd.State.Equals(WorkflowState.Cancelled))
            {
                StartSearchPatientFile();
                return true;
            }
            if (workflowEnd.State.Equals(WorkflowState.Completed) &&
                 workflowEnd.Outputs != null && workflowEnd.Outputs.ContainsKey("CreatedPatient"))
            {
                var createdPatient = workflowEnd.Outputs["CreatedPatient"] as PatientDataContract;

                // If CreatedPatient is not a PatientDataContract, the file opens with Guid.Empty
                // and the DIS-not-found flag false.
                var consultationPatientParam = new ConsultationPatientFileParameter(createdPatient?.UniqueId ?? Guid.Empty, true, true, createdPatient?.IsPatientNotFoundOnDis == true)
                {
                    ConsultationPatient = createdPatient,
                    AdditionalParameters = new ConsultPatientAdditionalParametersDataContract
                    {
                        SkipConsentValidation = true
                    }
                };

                // A transfer from another pharmacy is optional. When present it rides along so the
                // consultation can continue the import.
                if (workflowEnd.Outputs.ContainsKey("TransferFromOtherPharmacy"))
                {
                    var transferFromOtherPharmacy =
                        workflowEnd.Outputs["TransferFromOtherPharmacy"] as TransferFromOtherPharmacyDataContract;
                    consultationPatientParam.TransferFromOtherPharmacy = transferFromOtherPharmacy;
                }
                if (workflowEnd.Outputs != null && workflowEnd.Outputs.ContainsKey("WorkflowExecutionPath"))
                {
                    MetricsLogger.LogWorkflowExecutionPath(WorkflowType.CreatePatient, workflowEnd.Outputs["WorkflowExecutionPath"] as string);
                }

                StartConsultationPatientFile(consultationPatientParam);

                return true;
            }
            return false;
        }

        private bool ProcessManageBalanceOwingWorkflowEnd()
        {
            StartBalanceOwingTransaction();
            return true;
        }

        private bool ProcessManageDashboardTileWorkflowEnd()
        {
            StartTaskItems();
            return true;
        }

        /// <summary>
        /// Stores a DIS credential when the first value enumerated from Outputs is one. Other
        /// output types leave the active credential unchanged. The context is reset only if the
        /// ended workflow is the active one.
        /// </summary>
        private bool ProcessUserConnectWorkflowEnd(WorkflowEnd workflowEnd)
        {

            if (workflowEnd.Outputs != null && workflowEnd.Outputs.Any())
            {
                var disCredential = workflowEnd.Outputs.Values.First() as DisCredential;

                if (disCredential != null)
                {
                    _applicationContext.ActiveDisCredential = disCredential;
                }
            }

            if (IsActiveWorkflow(workflowEnd))
            {
                ResetWorkflowContext();
            }
            return true;
        }

        private bool ProcessUserPreferenceWorkflowEnd(WorkflowEnd workflowEnd)
        {
            if (IsActiveWorkflow(workflowEnd))
            {
                ResetWorkflowContext();
            }
            return true;
        }

        private bool ProcessConsultationPatientWorkflowEnd()
        {
            StartSearchPatientFile();
            return true;
        }

        /// <summary>
        /// An imported prescription or a cancelled consultation needs no reactivation. Otherwise it
        /// gets the same handling as other prescription slaves.
        /// </summary>
        private bool ProcessConsultPrescriptionWorkflowEnd(WorkflowEnd workflowEnd)
        {
            // ImportedPrescription is read as a bool only when Outputs contains the key. A missing
            // key counts as false.
            if ((workflowEnd.Outputs != null && workflowEnd.Outputs.ContainsKey("ImportedPrescription") ? (bool)workflowEnd.Outputs["ImportedPrescription"] : false)
                || (workflowEnd.State.Equals(WorkflowState.Cancelled)))
            {
                return true;
            }

            return ProcessPrescriptionWorkflowEnd(workflowEnd);
        }

        private bool ProcessConsultationPatientGroupWorkflowEnd()
        {
            StartSearchPatientFile();
            return true;
        }

        /// <summary>
        /// Reopens the current group consultation after a batch slave ends, for the owner or active
        /// user, provided the master has a key. IgnoreSlaveWorkflows stops the reopened group from
        /// being held up by slaves.
        /// </summary>
        private bool ProcessGroupBatchWorkflowEnd(WorkflowEnd workflowEnd)
        {
            if (IsOwnerActiveWorkflow(workflowEnd) && CurrentMasterWorkflowDataContext != null && CurrentMasterWorkflowDataContext.Key != null)
            {
                StartPatientGroupConsultation(new ConsultationGroupFileParameter((GroupDataContract)CurrentMasterWorkflowDataContext.GetGroupDataContract()) { IgnoreSlaveWorkflows = true });
            }
            return true;
        }

        private bool ProcessSendToDispenserWorkflowEnd()
        {
            ResetWorkflowContext();
            return true;
        }

        private bool ProcessPrintingWithoutConsultationWorkflowEnd()
        {
            ResetWorkflowContext();
            return true;
        }

        /// <summary>
        /// Like the transaction handler below, this depends on the caller having matched the
        /// current master to the ended slave's master before casting its Key to Guid.
        /// </summary>
        private bool ProcessCarePlanNoteWorkflowEnd(WorkflowEnd workflowEnd)
        {
            if (IsOwnerActiveWorkflow(workflowEnd))
            {
                StartConsultationPatientFile(
                    new ConsultationPatientFileParameter((Guid)CurrentMasterWorkflowDataContext.Key)
                    {
                        MustIgnoreViewSwitching = true
                    });
            }
            return true;
        }

        private bool ProcessTransactionWorkflowEnd(WorkflowEnd workflowEnd)
        {
            if (IsOwnerActiveWorkflow(workflowEnd))
            {
                StartConsultationPatientFile(
                    new ConsultationPatientFileParameter((Guid)CurrentMasterWorkflowDataContext.Key)
                    {
                        MustIgnoreViewSwitching = true
                    });
            }
            return true;
        }

        /// <summary>
        /// Turns a linked-pharmacy import event into a transfer request. If a patient must be
        /// imported, patient creation starts and carries the transfer. Otherwise a non-empty
        /// prescription list goes straight to import. A cancelled event, or one with neither a
        /// patient nor prescriptions, does nothing.
        /// </summary>
        private void OnImportFromLinkedPharmacy(ImportFromLinkedPharmacyEvent obj)
        {
            if (obj.Cancel) return;

            // The PHN is the first entry of the selected patient's PHN collection, or an empty
            // string when the collection is null or empty.
            var transferFromOtherPharmacy = new TransferFromOtherPharmacyDataContract()
            {
                RxListToTransfer = obj.PrescriptionServices,
                TargetPatientUniqueId = obj.TargetPatientUniqueId,
                TargetEstablishment = obj.TargetEstablishment,
                TargetId = obj.TargetId,
                IsFullTransfer = obj.IsFullTransfer,
                NumberOfTransferredRefills = obj.NumberOfTransferredRefills,
                ImportAsDeferred = obj.ImportAsDeferred,
                CurrentPatientUniqueId = obj.CurrentPatientUniqueId,
                SelectedPatientLastName = obj.SelectedPatient.LastName,
                SelectedPatientFirstName = obj.SelectedPatient.FirstName,
                SelectedPatientBirthDate = obj.SelectedPatient.BirthDate,
                SelectedPatientGender = obj.SelectedPatient.Gender,
                SelectedPatientPhn = obj.SelectedPatient.PhnCollection != null && obj.SelectedPatient.PhnCollection.Any() ? obj.SelectedPatient.PhnCollection.First().Phn : string.Empty
            };

            if (obj.PatientToImport != null)
            {
                // The search parameter built from the imported patient and page size lets patient
                // creation look for an existing match first.
                StartCreationPatientFile(new CreationPatientFileParameter(null, new WorkflowPatientCompositeDataContract
                {
                    Patient = obj.PatientToImport,
                    IsImportationFromOtherPharmacy = true,
                    PatientSearchParam = PatientSearchExistingHelper.GetSearchExistingPatientParam(obj.PatientToImport, obj.SearchPatientPageSize),
                    TransferFromOtherPharmacy = transferFromOtherPharmacy
                }));
            }
            else if (obj.PrescriptionServices != null && obj.PrescriptionServices.Count > 0)
            {
                ImportRxFromLinkedPharmacies(transferFromOtherPharmacy);
            }
        }

        /// <summary>
        /// Delivers a transfer to the consultation workflow for the patient it names. If no patient
        /// is named, or the named patient is the current one, the current consultation master
        /// receives it. If another patient is named, that patient's open workflow receives it, or a
        /// new consultation is opened carrying it. If no patient is named and no consultation
        /// master is current, nothing happens.
        /// </summary>
        public void ImportRxFromLinkedPharmacies(TransferFromOtherPharmacyDataContract transferInfo)
        {
            // Is null when the current master is not a consultation context, which the checks
            // below treat as having no current patient.
            var masterWorkflowDataContext = CurrentMasterWorkflowDataContext as IConsultationWorkflowDataContext;

            if (transferInfo.CurrentPatientUniqueId != null && (masterWorkflowDataContext == null || masterWorkflowDataContext.GetPatientDataContract().DataContract.UniqueId != transferInfo.CurrentPatientUniqueId.Value))
            {
                var workflow = FindWorkflow(transferInfo.CurrentPatientUniqueId.Value);
                if (workflow != null)
                {
                    // The receiving workflow picks the transfer up from this data key. Using the
                    // same key on every branch means the receiver handles all of them the same
                    // way.
                    workflow.SetData("ConsultPatient.ImportRxFromLinkedPharmacies", transferInfo);
                }
                else
                {
                    StartConsultationPatientFile(new ConsultationPatientFileParameter(transferInfo.CurrentPatientUniqueId.Value, true, true) { TransferFromOtherPharmacy = transferInfo });
                }
            }
            else if (masterWorkflowDataContext != null)
            {
                masterWorkflowDataContext.SetData("ConsultPatient.ImportRxFromLinkedPharmacies", transferInfo);
            }
        }

        /// <summary>
        /// Routes a proxy's create, data-context creation, request initialisation and end events to
        /// this controller's master-workflow handlers. Each call adds another set of subscriptions,
        /// and none are removed here.
        /// </summary>
        public void SubscribeProxy(IWorkflowEntityProxyBase proxy)
        {
            proxy.OnCreated.Event += OnMasterWorkflowCreated;
            proxy.OnCreateDataContext.Event += OnMasterWorkflowDataContextCreated;
            proxy.OnInitializeRequestData.Event += OnInitializeRequestDataOnEvent;
            proxy.OnEnded.Event += OnMasterWorkflowEnded;
        }


        #endregion Private/Protected Methods

        #endregion Methods
    }
}
