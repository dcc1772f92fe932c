using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Threading;
using Infrastructure.DataContract;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.CDM.Enum;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.ProfessionalService.Enum;
using Infrastructure.DataContract.Interface;
using Infrastructure.DataContract.USS;
using Infrastructure.DataContract.Workflow;
using Infrastructure.Workflow.Client.Argument;
using Microsoft.Practices.Prism.Commands;
using Pharmacy.DataContract.Common;
using Pharmacy.DataContract.Dispenser;
using Pharmacy.DataContract.Enum;
using Pharmacy.DataContract.File.Enum;
using Pharmacy.DataContract.LabTest;
using Pharmacy.DataContract.Note;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.Prescription;
using Pharmacy.DataContract.Prescription.Enum;
using Pharmacy.DataContract.Printing;
using Pharmacy.DataContract.TorsaTro;
using Pharmacy.DataContract.TorsaTro.Enum;
using Pharmacy.DataContract.Vigilance;
using Pharmacy.DataContract.Vigilance.Enum;
using Pharmacy.DataContract.Workflow;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.Model;
using Pharmacy.Presentation.Module.Prescription.Commands;
using Pharmacy.Presentation.Module.Prescription.PrismEvents;
using Pharmacy.Presentation.Container.Event.Prescription;
using Pharmacy.Presentation.Container.Interface;
using Pharmacy.Presentation.PrismEvent;
using Pharmacy.Presentation.ViewModel;
using Pharmacy.Presentation.ViewModelService.Navigation;
using Pharmacy.Presentation.Workflow;

namespace Pharmacy.Presentation.Module.Prescription.ViewModels
{
    /// <summary>
    /// The Rx ribbon of the prescription screen: each command is named after its button
    /// (ButtonCommandEnum + "Command"), so RegisterCommands binds the buttons of the Rx context to
    /// this screen when it is shown. The commands act on the checked Rx of the list, else on the
    /// selected one.
    /// </summary>
    public partial class PrescriptionViewModel
    {
        #region Ribbon commands

        private DelegateCommand _rxCreateWrittenCommand;
        private DelegateCommand _rxCreateDeferredWrittenCommand;
        private DelegateCommand _rxCreateVerbalCommand;
        private DelegateCommand _rxCreateDeferredVerbalCommand;
        private DelegateCommand _rxCreateOtcCommand;
        private DelegateCommand _rxCreateReferenceCommand;
        private DelegateCommand _rxCopyCommand;
        private DelegateCommand _rxCopyAsDeferredCommand;
        private DelegateCommand _printLabelRibbonCommand;
        private DelegateCommand _rxBalanceOwingCommand;
        private DelegateCommand _printIncomeTaxReceiptCommand;
        private DelegateCommand _printReceiptPrintPreviewCommand;
        private DelegateCommand _therapeuticAdvisorAnalyzeRxCommand;
        private DelegateCommand _rxPatientPortalAcceptRequestCommand;
        private DelegateCommand _rxPatientPortalAcceptRequestWithoutRefillCommand;
        private DelegateCommand _therapeuticAdvisorAnalyzeRxWithEhrCommand;
        private DelegateCommand _printCustomLabelCommand;
        private DelegateCommand _rxPatientPortalDeclineRequestCommand;

        public ICommand RxCreateWrittenCommand => _rxCreateWrittenCommand ?? (_rxCreateWrittenCommand = new DelegateCommand(() => _createPrescriptionCommand.Execute((short)PrescriptionAttribute.Signed)));
        public ICommand RxCreateDeferredWrittenCommand => _rxCreateDeferredWrittenCommand ?? (_rxCreateDeferredWrittenCommand = new DelegateCommand(() => _createDeferredPrescriptionCommand.Execute((short)PrescriptionAttribute.Signed)));
        public ICommand RxCreateVerbalCommand => _rxCreateVerbalCommand ?? (_rxCreateVerbalCommand = new DelegateCommand(() => _createPrescriptionCommand.Execute((short)PrescriptionAttribute.Verbal)));
        public ICommand RxCreateDeferredVerbalCommand => _rxCreateDeferredVerbalCommand ?? (_rxCreateDeferredVerbalCommand = new DelegateCommand(() => _createDeferredPrescriptionCommand.Execute((short)PrescriptionAttribute.Verbal)));
        public ICommand RxCreateOtcCommand => _rxCreateOtcCommand ?? (_rxCreateOtcCommand = new DelegateCommand(() => _createOtcPrescriptionCommand.Execute((short)PrescriptionAttribute.OverTheCounter)));
        public ICommand RxCreateReferenceCommand => _rxCreateReferenceCommand ?? (_rxCreateReferenceCommand = new DelegateCommand(() => _createPrescriptionCommand.Execute((short)PrescriptionAttribute.ReferenceRx)));
        public ICommand RxCopyCommand => _rxCopyCommand ?? (_rxCopyCommand = new DelegateCommand(() => _duplicatePrescriptionCommand.Execute(false)));
        public ICommand RxCopyAsDeferredCommand => _rxCopyAsDeferredCommand ?? (_rxCopyAsDeferredCommand = new DelegateCommand(() => _duplicatePrescriptionCommand.Execute(true)));
        public ICommand RxRefillCommand => _refillPrescriptionCommand;
        public ICommand RxRefillWithChangesCommand => _refillWithModificationCommand;
        public ICommand RxResendClaimCommand => _batchClaimCommand;
        public ICommand RxResendClaimWithOldRamqNumberCommand => _claimWithOldRamqNumberCommand;
        public ICommand RxReactivateStoppedCommand => _reactivateStoppedRxCommand;
        public ICommand RxAddAuthorizationCodeCommand => _applyAuthorizationCommand;
        public ICommand RxDispenseInSpecializedPackagingCommand => _sendRxToDispenserCommand;
        public ICommand RxEhrSubmitDispenseCommand => _submitDispensesToDisCommand;
        public ICommand RxEhrImportLocallyCommand => _batchImportPrescriptionCommand;
        public ICommand RxEhrAdaptRenewCommand => _adaptRenewPrescriptionCommand;
        public ICommand RxEhrPrescribeCommand => _prescribePrescriptionCommand;
        public ICommand RxEhrRefuseToDispenseCommand => _refusalCommand;
        public ICommand RxManageInBatchCommand => _batchManagementStatusCommand;
        public ICommand RxDeleteCommand => _deleteOriginalPrescriptionCommand;
        public ICommand RxDeleteDispenseCommand => _deletePrescriptionServiceCommand;
        public ICommand RxMoveCommand => _movePrescriptionCommand;
        public ICommand TransferOutCommand => _transferOutCommand;
        public ICommand TransferInCreateNewRxCommand => _transferInNewRxCommand;
        public ICommand TransferInAddToExistingRxCommand => _transferInAddToRxCommand;
        public ICommand TransferDeleteTransferInCommand => _deleteTransferInCommand;
        public ICommand TransferDeleteTransferOutCommand => _deleteTransferOutCommand;
        public ICommand PrintLabelCommand => _printLabelRibbonCommand ?? (_printLabelRibbonCommand = new DelegateCommand(() => _printLabelCommand.Execute(null)));
        public ICommand PrintPatientLabelCommand => _printPatientLabelCommand;
        public ICommand PrintPrescriptionListCommand => _printPrescriptionListCommand;
        public ICommand PrintIncomeTaxReceiptCommand => _printIncomeTaxReceiptCommand ?? (_printIncomeTaxReceiptCommand = new DelegateCommand(() => PrintReceipt(true, false)));
        public ICommand PrintReceiptPrintPreviewCommand => _printReceiptPrintPreviewCommand ?? (_printReceiptPrintPreviewCommand = new DelegateCommand(() => PrintReceipt(false, true)));
        public ICommand PrintTransferOutCommand => _printTransferOutCommand;
        public ICommand PrintScheduleListCommand => _printScheduleListCommand;
        public ICommand PrintCompoundBreakdownCommand => _printCompoundBreakdownCommand;
        public ICommand PrintCompoundPreparationSheetCommand => _printCompoundPreparationSheetCommand;
        public ICommand PrintPillboxJustificationCommand => _printPillboxJustificationCommand;
        public ICommand PrintChronicServiceJustificationCommand => _printChronicServiceJustificationCommand;
        public ICommand PrintPatientAdvicesCommand => _printPatientAdvicesCommand;
        public ICommand RxResendClaimNihbCommand => _claimNihbCommand;
        public ICommand RxSignedOffCommand => _rxSignedOffCommand;
        public ICommand RxSendDispenseToAccountCommand => _sendDispenseToAccountCommand;
        public ICommand RxResendToPillCounterCommand => _resendToPillCounterCommand;
        public ICommand AttachImagesRxCommand => AttachScannedImagesPrescriptionCommand;
        public ICommand RxBalanceOwingCommand => _rxBalanceOwingCommand ?? (_rxBalanceOwingCommand = new DelegateCommand(ManageBalanceOwing));
        public ICommand PrintAuthorizationCodeRequestCommand => _printAuthorizationCodeRequestCommand;
        public ICommand PrintMedicationAdministrationRecordCommand => _printMedicationAdministrationRecordCommand;
        public ICommand PrintRefillAuthorizationCommand => _printRefillAuthorizationCommand;
        public ICommand PrintAuthorizationCodeRequestForSpecificProductCommand => _printAuthorizationCodeRequestForSpecificProductCommand;
        public ICommand TherapeuticAdvisorAnalyzeRxCommand => _therapeuticAdvisorAnalyzeRxCommand ?? (_therapeuticAdvisorAnalyzeRxCommand = new DelegateCommand(() => _therapeuticAdvisorPartialAnalysisCommand.Execute(false)));
        public ICommand TherapeuticAdvisorAnalyzeRxWithEhrCommand => _therapeuticAdvisorAnalyzeRxWithEhrCommand ?? (_therapeuticAdvisorAnalyzeRxWithEhrCommand = new DelegateCommand(() => _therapeuticAdvisorPartialAnalysisCommand.Execute(true)));
        public ICommand TherapeuticAdvisorProductMonographCommand => _showProductMonographCommand;
        public ICommand RxPatientPortalSendReadyToPickupCommand => _patientPortalSendReadyToPickupCommand;
        public ICommand RxPatientPortalPrintRefillAuthorizationCommand => _rxPatientPortalPrintRefillAuthorizationCommand;
        public ICommand RxPatientPortalAcceptRequestCommand => _rxPatientPortalAcceptRequestCommand ?? (_rxPatientPortalAcceptRequestCommand = new DelegateCommand(() => _patientPortalRefillRequestCommand.Execute((short)PatientPortalRequestAction.Accept)));
        public ICommand RxPatientPortalAcceptRequestWithoutRefillCommand => _rxPatientPortalAcceptRequestWithoutRefillCommand ?? (_rxPatientPortalAcceptRequestWithoutRefillCommand = new DelegateCommand(() => _patientPortalRefillRequestCommand.Execute((short)PatientPortalRequestAction.AcceptWithoutRefill)));
        public ICommand TherapeuticAdvisorCounsellingSheetCommand => _showCounsellingSheetCommand;
        public ICommand TherapeuticAdvisorPrintCounsellingSheetCommand => _printCounsellingSheetCommand;
        public ICommand PrintProfessionalCommunicationCommand => _printProfessionalCommunicationCommand;
        public ICommand PrintReceiptCommand => _printReceiptCommand;
        public ICommand PrintPatientFileNotesCommand => _printPatientFileNotesCommand;
        public ICommand PrintReceiptAdvancedOptionCommand => _printReceiptAdvancedOptionCommand;
        public ICommand PrintCustomLabelCommand => _printCustomLabelCommand ?? (_printCustomLabelCommand = new DelegateCommand(() => ShowRibbonPopup(ShellRibbonMenuSmartPopupType.PrintCustomLabel)));
        public ICommand CreateAppointmentCommand => _createAppointmentCommand;
        public ICommand CreateVirtualVisitCommand => _createVirtualVisitCommand;
        public ICommand CreateTaskItemCommand => _createTaskItemCommand;
        public ICommand LabTestCreateCommand => _labTestRxCreateCommand;
        public ICommand PrintMedicationCardCommand => _printMedicationCardCommand;
        public ICommand PrintFilingCardNarcoticCommand => _printFilingCardNarcoticCommand;
        public ICommand PrintFilingCardTransferCommand => _printFilingCardTransferCommand;
        /// <summary>The filing card of a verbal Rx (its button passes the Rx attribute; 010 has no template for a signed Rx's card).</summary>
        public ICommand PrintFilingCardVerbalCommand => _printFilingCardCommand;
        public ICommand PrintFilingCardPharmaceuticalAssessmentOTCCommand => _printFilingCardPharmaceuticalAssessmentOTCCommand;
        public ICommand PrintDeliveryFormCommand => _printDeliveryFormCommand;
        public ICommand PrintCompliancePackCommand => _printCompliancePackCommand;
        public ICommand PrintCompliancePackPreparationCommand => _printCompliancePackPreparationCommand;
        public ICommand IncidentCreateCommand => _incidentCreateCommand;
        public ICommand AttachNotesCommand => _attachNotesCommand;
        public ICommand RxImportFromLinkedPharmaciesCommand => _importFromLinkedPharmaciesCommand;
        public ICommand RxManageProviderCommand => _rxManageProviderCommand;
        public ICommand RxPatientPortalDeclineRequestCommand => _rxPatientPortalDeclineRequestCommand ?? (_rxPatientPortalDeclineRequestCommand = new DelegateCommand(() => _patientPortalRefillRequestCommand.Execute((short)PatientPortalRequestAction.Decline)));

        #endregion

        #region Ribbon context

        private IWorkflowClientController WorkflowClientController => _workflowClientControllerFactory.Value;

        private WorkflowMasterIdentifier CurrentMasterIdentifier => WorkflowClientController.CurrentMasterWorkflowDataContext.MasterIdentifier;

        private Guid ActivePatientUniqueId => ViewModelFactory.ApplicationContext.ActivePatient?.UniqueId ?? Guid.Empty;

        /// <summary>The Rx the ribbon acts on: the checked Rx of the list, else the selected one.</summary>
        private List<ServiceTreeItemViewModel> GetRibbonPrescriptionItems()
        {
            var checkedItems = PrescriptionList.GetCopyPrescriptionServiceRxList().Where(i => i.IsChecked == true).ToList();
            if (checkedItems.Any())
            {
                return checkedItems;
            }

            var selected = PrescriptionList.SelectedPrescription();
            return selected == null ? new List<ServiceTreeItemViewModel>() : new List<ServiceTreeItemViewModel> { selected };
        }

        /// <summary>
        /// The prescription services of the Rx the ribbon acts on: the checked ones as the Rx list
        /// gathers them (with their detail), else the selected one read through the detail controller.
        /// </summary>
        private List<PrescriptionServiceDataContract> GetRibbonPrescriptionServices()
        {
            var gathered = GatherCheckedPrescriptionServices(PrescriptionCommands.GatherCheckedPrescriptionServicesCompositeCommand, false);
            if (gathered.Any())
            {
                return gathered;
            }

            var selected = PrescriptionList.SelectedPrescription();
            var prescriptionService = selected?.PrescriptionServiceSummary == null ? null
                : _prescriptionControllerFactory.Value.GetPrescriptionService(selected.PrescriptionServiceSummary.PrescriptionServiceUniqueId);
            return prescriptionService == null ? new List<PrescriptionServiceDataContract>() : new List<PrescriptionServiceDataContract> { prescriptionService };
        }

        /// <summary>The checked prescription services (with their detail) that the Rx lists gather through the command.</summary>
        private static List<PrescriptionServiceDataContract> GatherCheckedPrescriptionServices(CompositeCommand gatherCommand, bool onlyWithPatientPortalRequest)
        {
            var gathered = new PrescriptionCommands.GatherCheckedprescriptionServicesParam
            {
                PrescriptionServices = new List<PrescriptionServiceDataContract>(),
                WithDetail = true,
                IncludeOnlyChecked = true,
                IncludeOnlyHasPatientPortalRequest = onlyWithPatientPortalRequest
            };
            gatherCommand.Execute(gathered);
            return gathered.PrescriptionServices;
        }

        private static WorkflowTransferPrescriptionContextDataContract ToTransferContext(PrescriptionServiceDataContract prescriptionService)
        {
            return new WorkflowTransferPrescriptionContextDataContract
            {
                PrescriptionIdentifier = prescriptionService.PrescriptionSpecific.PrescriptionIdentifier,
                PrescriptionSpecificUniqueId = prescriptionService.PrescriptionSpecific.UniqueId,
                PrescriptionServiceSpecificId = prescriptionService.PrescriptionServiceSpecific.UniqueId,
                PrescriptionRxNumber = (long)prescriptionService.PrescriptionSpecific.RxNumber,
                PrescriptionTxNumber = (long)prescriptionService.PrescriptionServiceSpecific.TxNumber
            };
        }

        private void ShowRibbonPopup(ShellRibbonMenuSmartPopupType smartPopupType)
        {
            EventManager.Publish(new ShowShellRibbonMenuSmartPopupEvent { Show = true, SmartPopupType = smartPopupType });
        }

        /// <summary>The answers of the ribbon's popups and the print-label shortcut.</summary>
        private void SubscribeRibbonAnswers()
        {
            EventManager.Subscribe<RefillWithModificationEvent>(OnRefillWithModification);
            EventManager.Subscribe<SendRxToAccountEvent>(OnSendRxToAccount);
            EventManager.Subscribe<CompoundBreakdownParametersEvent>(OnCompoundBreakdownParameters);
            EventManager.Subscribe<PublishPrintPillboxJustificationNewParametersEvent>(OnPrintPillboxJustification);
            EventManager.Subscribe<ShowShellRibbonMenuSmartPopupEvent>(OnPrintChronicServiceJustification);
            EventManager.Subscribe<ShowShellRibbonMenuSmartPopupEvent>(OnPrintDetailedRxList);
            EventManager.Subscribe<ModifyRxEvent>(OnModifyRx);
            EventManager.Subscribe<SendRxToDispenserEvent>(OnSendRxToDispenser);
            EventManager.Subscribe<PublishPrintAuthorizationCodeRequestNewParametersEvent>(OnPrintAuthorizationCodeRequest);
            EventManager.Subscribe<PublishPrintAuthorizationCodeRequestForSpecificProductNewParametersEvent>(OnPrintAuthorizationCodeRequestForSpecificProduct);
            EventManager.Subscribe<PublishCloseMedicationAdministrationRecordEvent>(OnCloseMedicationAdministrationRecord);
            EventManager.Subscribe<PublishPrintRefillAuthorizationNewParametersEvent>(OnPrintRefillAuthorization);
            EventManager.Subscribe<MoveRxEvent>(OnMoveRx);
            EventManager.Subscribe<TransferPrescriptionEvent>(OnTransferPrescription);
            EventManager.Subscribe<PrintLabelEvent>(e => _printLabelCommand.Execute(null));
            EventManager.Subscribe<PrintReceiptAdvancedOptionEvent>(OnPrintReceiptAdvancedOption);
            EventManager.Subscribe<PublishCompliancePackNewParametersEvent>(OnPrintCompliancePack);
            EventManager.Subscribe<PublishCompliancePackPreparationNewParametersEvent>(OnPrintCompliancePackPreparation);
            EventManager.Subscribe<LoadExternalProviderListEvent>(OnLoadExternalProviderList);
            EventManager.Publish(new GetExternalProviderListEvent());
        }

        #endregion

        #region Creation and copy

        /// <summary>A new Rx of the attribute for the active patient, through the create prescription workflow.</summary>
        private void CreatePrescription(short? prescriptionAttribute, bool isDeferred)
        {
            _createPrescriptionWorkflowProxy.Create(CurrentMasterIdentifier, new CreatePrescriptionWorkflowArguments
            {
                PrescriptionCreationIdentifier = Guid.NewGuid(),
                Patient = ViewModelFactory.ApplicationContext.ActivePatient,
                PrescriptionAttribute = (PrescriptionAttribute)prescriptionAttribute.GetValueOrDefault(),
                IsDeferred = isDeferred
            }, null);
        }

        /// <summary>A copy of each Rx, as a new Rx (deferred when asked) of the same patient.</summary>
        private void DuplicatePrescriptions(bool? isDeferred)
        {
            var copies = GetRibbonPrescriptionItems()
                .Where(i => i.PrescriptionServiceSummary != null)
                .Select(i => new CopyPrescriptionDataContract { PrescriptionServiceUniqueId = i.PrescriptionServiceSummary.PrescriptionServiceUniqueId, PatientUniqueId = ActivePatientUniqueId })
                .ToList();
            if (copies.Any())
            {
                _createPrescriptionWorkflowProxy.BatchCreate(CurrentMasterIdentifier, false, false, true, false, copies, PrescriptionAttribute.Null, isDeferred == true, false, true);
            }
        }

        #endregion

        #region EHR

        /// <summary>A new Rx that the pharmacist prescribes, for the active patient.</summary>
        private void PrescribePrescription()
        {
            _createPrescriptionWorkflowProxy.Create(CurrentMasterIdentifier, new CreatePrescriptionWorkflowArguments
            {
                PrescriptionCreationIdentifier = Guid.NewGuid(),
                Patient = ViewModelFactory.ApplicationContext.ActivePatient,
                IsPrescribe = true
            }, null);
        }

        /// <summary>Each Rx is copied in adapt/renew mode.</summary>
        private void AdaptRenewPrescriptions()
        {
            var copies = GetRibbonPrescriptionServices()
                .Select(s => new CopyPrescriptionDataContract { PrescriptionServiceUniqueId = s.PrescriptionServiceSpecific.UniqueId, PatientUniqueId = ActivePatientUniqueId, AdaptRenewMode = true })
                .ToList();
            if (copies.Any())
            {
                _createPrescriptionWorkflowProxy.BatchCreate(CurrentMasterIdentifier, false, false, true, false, copies, PrescriptionAttribute.Null, false, false, true);
            }
        }

        /// <summary>The checked EHR (DIS) Rx are imported as local Rx.</summary>
        private void ImportDisPrescriptionsLocally()
        {
            var copies = GatherCheckedPrescriptionServices(PrescriptionCommands.GatherCheckedDisPrescriptionServicesCompositeCommand, false)
                .Select(s => new CopyPrescriptionDataContract { PatientUniqueId = ActivePatientUniqueId, ImportedService = s })
                .ToList();
            if (copies.Any())
            {
                _batchImportPrescriptionWorkflowProxy.Create(CurrentMasterIdentifier, copies);
            }
            else
            {
                ShowDisImportOptions();
            }
        }

        /// <summary>
        /// The refusal to dispense the Rx: the professional services module opens its refusal to
        /// fill for the Rx (CreateRefusalEvent).
        /// </summary>
        private void RefuseToDispense()
        {
            var prescriptionService = GetRibbonPrescriptionServices().FirstOrDefault();
            if (prescriptionService != null)
            {
                EventManager.Publish(new CreateRefusalEvent
                {
                    ServiceType = ProfessionalServiceType.RefusalToFill,
                    ServiceSubtype = ProfessionalServiceSubtype.Ab011RefusalToFill,
                    ProductUniqueId = prescriptionService.Common.ProductUniqueId,
                    HealthProfessionalUniqueId = prescriptionService.Common.PrescriberUniqueId,
                    PrescriptionUniqueId = prescriptionService.PrescriptionSpecific.UniqueId,
                    RxNumber = (long)prescriptionService.PrescriptionSpecific.RxNumber,
                    DisRxNumber = prescriptionService.PrescriptionServiceSpecific.TxDisNumber,
                    IsDisRx = prescriptionService.PrescriptionSpecific.IsDis
                });
            }
        }

        /// <summary>The dispenses of the Rx are queued for the EHR (DIS).</summary>
        private void SubmitDispensesToDis()
        {
            var services = GetRibbonPrescriptionServices();
            if (services.Any())
            {
                _prescriptionButtonsControllerLazy.Value.SubmitDispensesToDis(services);
            }
        }

        #endregion

        #region Refill

        /// <summary>Refills the Rx through the refill of the patient file.</summary>
        private void RefillPrescriptions()
        {
            StartRefill(GetRibbonPrescriptionServices().Select(s => new WorkflowPrescriptionContextDataContract(s) { IsSelected = true }).ToList());
        }

        private void StartRefill(List<WorkflowPrescriptionContextDataContract> workflowPrescriptionContexts)
        {
            if (workflowPrescriptionContexts.Any())
            {
                WorkflowClientController.StartRefillPrescription(ActivePatientUniqueId, workflowPrescriptionContexts);
            }
        }

        /// <summary>The changes of the refill-with-changes popup apply to each Rx refilled.</summary>
        private void OnRefillWithModification(RefillWithModificationEvent e)
        {
            StartRefill(GetRibbonPrescriptionServices().Select(s => new WorkflowPrescriptionContextDataContract(s)
            {
                IsSelected = true,
                ServiceDate = e.ServiceDate,
                QtyIssued = e.QtyIssued,
                DaysSupply = e.DaysSupply,
                ReleaseStatus = e.ReleaseStatus,
                IsRefillWithMoreModifications = e.IsRefillWithMoreModifications
            }).ToList());
        }

        #endregion

        #region Claims

        /// <summary>Resends the claim of each Rx through the update of its service (with the old RAMQ number when asked).</summary>
        private void ResendClaims(bool useOldRamqNumber)
        {
            UpdateRibbonPrescriptionServices(true, false, null, useOldRamqNumber);
        }

        /// <summary>Each Rx the ribbon acts on is updated through the update of its service, with the claim options and status change given.</summary>
        private void UpdateRibbonPrescriptionServices(bool isResendClaim, bool applyAuthorization, PrescriptionStatusChangeDataContract prescriptionStatusChange, bool useOldRamqNumber)
        {
            foreach (var prescriptionService in GetRibbonPrescriptionServices())
            {
                _updatePrescriptionServiceWorkflowProxy.UpdateService(CurrentMasterIdentifier,
                    prescriptionService.PrescriptionSpecific.PrescriptionIdentifier, prescriptionService.PrescriptionServiceSpecific.UniqueId, prescriptionService.PrescriptionSpecific.UniqueId,
                    (long)prescriptionService.PrescriptionSpecific.RxNumber, (long)prescriptionService.PrescriptionServiceSpecific.TxNumber, false,
                    null, null, isResendClaim, false, null, applyAuthorization, prescriptionStatusChange, useOldRamqNumber, null);
            }
        }

        /// <summary>Each Rx is updated to apply an authorization code to its claim.</summary>
        private void ApplyAuthorizations()
        {
            UpdateRibbonPrescriptionServices(false, true, null, false);
        }

        /// <summary>The NIHB popup confirms the resend (its fee choice has no carrier on the update); the claims are resent.</summary>
        private void ResendClaimsNihb()
        {
            var prescriptionService = GetRibbonPrescriptionServices().FirstOrDefault();
            if (prescriptionService == null)
            {
                return;
            }

            EventManager.Publish<ShowShellRibbonMenuSmartPopupEvent>(new ShowShellRibbonMenuSmartPopupEventWithDataAndResponseCallback<PrescriptionServiceDataContract, bool>
            {
                Show = true,
                SmartPopupType = ShellRibbonMenuSmartPopupType.ResendClaimNihbInformation,
                AdditionalData = prescriptionService,
                ResponseCallback = response =>
                {
                    if (!response.IsCancelled)
                    {
                        ResendClaims(false);
                    }
                }
            });
        }

        #endregion

        #region Sign-off, account and images

        /// <summary>The sign-offs chosen in the sign-off popup are saved on the Rx through the multiple service update.</summary>
        private void SignOffPrescriptions()
        {
            var services = GetRibbonPrescriptionServices();
            if (!services.Any())
            {
                return;
            }

            EventManager.Publish<ShowShellRibbonMenuSmartPopupEvent>(new ShowShellRibbonMenuSmartPopupEventWithDataAndResponseCallback<StakeHolderParametersAdditionalData, PrescriptionServiceSignatureChangedDataContract[]>
            {
                Show = true,
                SmartPopupType = ShellRibbonMenuSmartPopupType.RxSignedOff,
                AdditionalData = new StakeHolderParametersAdditionalData
                {
                    PrescriptionServiceUniqueIds = services.Select(s => s.PrescriptionServiceSpecific.UniqueId).ToList(),
                    PatientName = ViewModelFactory.ApplicationContext.ActivePatient?.FullName()
                },
                ResponseCallback = response =>
                {
                    if (!response.IsCancelled && response.Value != null && response.Value.Any())
                    {
                        UpdateMultiplePrescriptionServices(services, response.Value);
                    }
                }
            });
        }

        private void UpdateMultiplePrescriptionServices(List<PrescriptionServiceDataContract> services, PrescriptionServiceSignatureChangedDataContract[] signOffs)
        {
            _updateMultiplePrescriptionServiceWorkflowProxy.UpdateMultiplePrescriptionService(CurrentMasterIdentifier, new UpdateMultiplePrescriptionServiceDataContract
            {
                PatientUniqueId = ActivePatientUniqueId,
                PrescriptionServices = services.ToArray(),
                SignOffs = signOffs
            });
        }

        /// <summary>The send-to-account popup offers the accounts of the active patient.</summary>
        private void ShowSendToAccount()
        {
            EventManager.Publish<ShowShellRibbonMenuSmartPopupEvent>(new ShowShellRibbonMenuSmartPopupEventWithData<List<AccountDataContract>>
            {
                Show = true,
                SmartPopupType = ShellRibbonMenuSmartPopupType.RxSendToAccount,
                AdditionalData = (ViewModelFactory.ApplicationContext.ActivePatient?.AccountCollection ?? new AccountDataContract[0]).ToList()
            });
        }

        /// <summary>The dispense of each Rx goes to the account chosen in the popup, through the multiple service update.</summary>
        private void OnSendRxToAccount(SendRxToAccountEvent e)
        {
            if (e.SendRxToAccountDataContract?.AccountUniqueId == null)
            {
                return;
            }

            var services = GetRibbonPrescriptionServices();
            services.ForEach(s => s.PrescriptionServiceSpecific.Account = new DataContractBase(e.SendRxToAccountDataContract.AccountUniqueId.Value));
            if (services.Any())
            {
                UpdateMultiplePrescriptionServices(services, null);
            }
        }

        /// <summary>The images chosen in the scanned images popup are attached to each Rx.</summary>
        private void AttachScannedImagesToPrescriptions()
        {
            var services = GetRibbonPrescriptionServices();
            if (!services.Any())
            {
                return;
            }

            EventManager.Publish<ShowShellRibbonMenuSmartPopupEvent>(new ShowShellRibbonMenuSmartPopupEventWithDataAndResponseCallback<AttachScannedImagesAdditionalData, AttachScannedImagesResponse>
            {
                Show = true,
                SmartPopupType = ShellRibbonMenuSmartPopupType.AttachScannedImages,
                AdditionalData = new AttachScannedImagesAdditionalData { FileAssociationTableReference = FileAssociationTableReference.PrescriptionService, PatientUniqueId = ActivePatientUniqueId },
                ResponseCallback = response =>
                {
                    if (response.IsCancelled || response.Value?.Images == null || !response.Value.Images.Any())
                    {
                        return;
                    }

                    var images = response.Value.Images.Where(i => i != null).Select(i => i.UniqueId).ToArray();
                    _prescriptionScannedImagesControllerLazy.Value.AttachImageToMultiplePrescriptions(new PrescriptionAttachedImagesDataContractList
                    {
                        AttachedImagesDataContracts = services.Select(s => new PrescriptionAttachedImagesDataContract
                        {
                            RxNumber = s.PrescriptionSpecific.RxNumber,
                            TxNumber = s.PrescriptionServiceSpecific.TxNumber,
                            TableReference = FileAssociationTableReference.PrescriptionService,
                            AttachedImages = images,
                            AttachedDate = DateTime.Now
                        }).ToArray()
                    }, attached =>
                    {
                        // The shown Rx's images are read again once attached.
                        if (attached)
                        {
                            _otherScannedImagesBrowserViewModelLazy.Value.RefreshPrescriptionScannedImagesBrowserViewModelData();
                        }
                    });
                }
            });
        }

        #endregion

        #region Dispenser

        /// <summary>The Rx go to the packaging dispenser chosen in the send-to-dispenser popup (null when cancelled).</summary>
        private void OnSendRxToDispenser(SendRxToDispenserEvent e)
        {
            EventManager.Publish(new ShowShellRibbonMenuSmartPopupEvent { Show = false, SmartPopupType = ShellRibbonMenuSmartPopupType.SendRxToDispenserParameters });
            var parameters = e?.SendRxToDispenserDataContract;
            if (parameters == null)
            {
                return;
            }

            SendToPackagingDispenser(new SendToDispenserDataContract
            {
                Dispenser = parameters.Device,
                NumberOfDays = parameters.NumberOfDays,
                PackagingStartDate = parameters.PackagingStartDate,
                FormatType = parameters.SupportedSynMedPackagingType
            });
        }

        /// <summary>The Rx go again to the pill counter, through the packaging dispenser workflow.</summary>
        private void ResendToPillCounter()
        {
            SendToPackagingDispenser(new SendToDispenserDataContract { IsSendToPillCounter = true });
        }

        /// <summary>The ribbon's Rx, if any, go through the packaging dispenser workflow with these parameters.</summary>
        private void SendToPackagingDispenser(SendToDispenserDataContract sendToDispenser)
        {
            var services = GetRibbonPrescriptionServices();
            if (!services.Any())
            {
                return;
            }

            sendToDispenser.FilteredPrescriptionServices = new PrescriptionServicesDataContract();
            sendToDispenser.FilteredPrescriptionServices.AddRange(services);
            _sendToPacmedWorkflowProxy.SendToPackagingDispenser(CurrentMasterIdentifier, sendToDispenser);
        }

        #endregion

        #region Status

        /// <summary>Each Rx takes the status through the update of its service.</summary>
        private void ChangePrescriptionStatus(PrescriptionStatusChangeDataContract prescriptionStatusChange)
        {
            UpdateRibbonPrescriptionServices(false, false, prescriptionStatusChange, false);
        }

        /// <summary>A stopped Rx is active again: its status goes back to none.</summary>
        private void ReactivateStoppedPrescriptions()
        {
            ChangePrescriptionStatus(new PrescriptionStatusChangeDataContract { RxStatus = RxStatus.None });
        }

        /// <summary>The stop reason saved in the toolbar's status change panel stops each Rx (StartUpdateRxCommand).</summary>
        private void StopPrescriptions(PrescriptionStatusChangeViewModelEvent.CloseDiscontinuationEvent e)
        {
            var argument = e?.Argument;
            if (argument == null || !argument.SaveNote)
            {
                return;
            }

            ChangePrescriptionStatus(new PrescriptionStatusChangeDataContract
            {
                RxStatus = RxStatus.Stopped,
                RxStatusDetail = argument.DiscontinuationReason,
                RxStatusDateTime = argument.DiscontinuationDateTime,
                RxStatusReleaseDateTime = argument.DiscontinuationReleaseDateTime,
                RxStatusPrescriber = argument.DiscontinuationPrescriber,
                RxStatusNote = argument.Note
            });
        }

        #endregion

        #region Balance owing

        /// <summary>The balance owing of the selected Rx is managed in its own workflow.</summary>
        private void ManageBalanceOwing()
        {
            var item = GetRibbonPrescriptionItems().FirstOrDefault(i => i.PrescriptionServiceSummary != null);
            if (item != null)
            {
                _isBalanceOwingStarted = true;
                WorkflowClientController.StartManageBalanceOwing(ActivePatientUniqueId, item.PrescriptionServiceSummary.PrescriptionIdentifier,
                    item.PrescriptionServiceSummary.PrescriptionServiceUniqueId, item.RxNumber, false, null);
            }
        }

        #endregion

        #region Patient portal

        /// <summary>
        /// The patient portal requests of the Rx (those the list holds a request for) are processed
        /// with the action in the patient file's workflow.
        /// </summary>
        private void ProcessPatientPortalRequests(short? action)
        {
            var requests = GetRibbonPrescriptionItems()
                .Where(i => i.TorsaTroRequest != null && i.PrescriptionServiceSummary != null)
                .Select(i =>
                {
                    var request = i.TorsaTroRequest;
                    var requestPrescription = request.Prescriptions?.FirstOrDefault(p => p.PrescriptionIdentifier == i.PrescriptionServiceSummary.PrescriptionIdentifier);
                    return new WorkflowPatientPortalProcessRequestDataContract
                    {
                        UniqueId = request.UniqueId,
                        RequestId = request.RequestId,
                        RequestType = request.RequestType,
                        PatientUniqueId = request.PatientUniqueId,
                        Comments = request.Comments,
                        RequestPrescriptionUniqueId = requestPrescription?.UniqueId ?? Guid.Empty,
                        IsNarcotic = requestPrescription?.IsNarcotic ?? false,
                        PrescriptionService = _prescriptionControllerFactory.Value.GetPrescriptionService(i.PrescriptionServiceSummary.PrescriptionServiceUniqueId),
                        Delivery = request.Delivery,
                        DeliveryInfo = request.DeliveryInfo,
                        ReleaseDate = request.ReleaseDate,
                        PhoneNumber = request.PhoneNumber,
                        Action = (PatientPortalRequestAction)action.GetValueOrDefault(),
                        IsSelected = true
                    };
                })
                .ToList();
            if (requests.Any())
            {
                _patientPortalProcessRequestWorkflowProxy.RenewRequest(WorkflowClientController.CurrentMasterWorkflowDataContext, requests);
            }
        }


        /// <summary>
        /// The patient is told through the portal that the requested Rx are ready to pick up. The
        /// requests share one last-action queue, so each is sent from the previous one's callback.
        /// </summary>
        private void SendReadyToPickup()
        {
            var requests = new Queue<TorsaTroNewRequestRefillDataContract>(GetRibbonPrescriptionItems().Select(i => i.TorsaTroRequest).Where(r => r != null).Distinct());
            Action sendNext = null;
            sendNext = () =>
            {
                if (requests.Count == 0)
                {
                    return;
                }
                _torsaTroControllerLazy.Value.SendReadyToPickup(requests.Dequeue(), response => Dispatcher.RunInUiThread(() =>
                {
                    PrescriptionList.UpdatePatientPortalQuickRxSelectionAndIcons();
                    sendNext();
                }, DispatcherPriority.Normal));
            };
            sendNext();
        }

        /// <summary>The refill authorization popup for the Rx that have a portal request.</summary>
        private void ShowPatientPortalPrintRefillAuthorization()
        {
            EventManager.Publish(new ShowPrintRefillAuthorizationParametersEvent
            {
                PrescriptionServices = GatherCheckedPrescriptionServices(PrescriptionCommands.GatherCheckedPrescriptionServicesCompositeCommand, true)
            });
        }

        #endregion

        #region Therapeutic advisor

        /// <summary>A partial DUR analysis of the selected Rx (with the EHR when asked), shown in the DUR window.</summary>
        private void AnalyzePrescription(bool? withEhr)
        {
            var prescriptionService = GetRibbonPrescriptionServices().FirstOrDefault();
            if (prescriptionService != null)
            {
                EventManager.Publish(new ShowDurWindowEvent
                {
                    DurOperationStarted = new PartialDurOperation
                    {
                        WorkflowDataContext = _currentContext,
                        PrescriptionServiceDataContract = prescriptionService,
                        ForceAnalysis = true,
                        WithEhr = withEhr == true
                    }
                });
            }
        }

        /// <summary>The monograph window of the selected Rx: the product monograph or the patient's counselling sheet.</summary>
        private void ShowMonograph(MonographType monographType)
        {
            var prescriptionService = GetRibbonPrescriptionServices().FirstOrDefault();
            var patient = ViewModelFactory.ApplicationContext.ActivePatient;
            if (prescriptionService != null)
            {
                EventManager.Publish(new ShowMonographWindowEvent
                {
                    MonographType = monographType,
                    PrescriptionService = prescriptionService,
                    PatientMonographDataContract = new PatientMonographDataContract { FirstName = patient?.FirstName, LastName = patient?.LastName }
                });
            }
        }

        /// <summary>Prints the counselling sheet of each Rx through the print sheet workflow.</summary>
        private void PrintCounsellingSheets()
        {
            var prescriptions = GetRibbonPrescriptionServices().Select(s => Tuple.Create((Guid?)null, s)).ToList();
            if (prescriptions.Any())
            {
                _printSheetWorkflowProxy.BatchPrint(CurrentMasterIdentifier, prescriptions, false, new CounsellingSheetPrintInfo { MonographType = MonographType.Patient }, true);
            }
        }

        #endregion

        #region Patient file

        /// <summary>The agenda opens on a new general consultation of the active patient, in person or virtual.</summary>
        private void ShowAppointmentWindow(AppointmentCommunicationMethod communicationMethod)
        {
            EventManager.Publish(new ShowAppointmentWindowEvent
            {
                ShowAppointmentWindowParam = new ShowAppointmentWindowParamDataContract
                {
                    Patient = ViewModelFactory.ApplicationContext.ActivePatient,
                    AppointmentType = AppointmentType.GeneralConsultation,
                    AppointmentCommunicationMethod = communicationMethod
                }
            });
        }

        /// <summary>The task item editor opens on a new follow-up of the active patient.</summary>
        private void CreateTaskItem()
        {
            EventManager.Publish<ShowShellRibbonMenuSmartPopupEvent>(new ShowShellRibbonMenuSmartPopupEventWithData<TaskItemDataContract>
            {
                Show = true,
                SmartPopupType = ShellRibbonMenuSmartPopupType.TaskItemEditor,
                AdditionalData = new TaskItemDataContract { PatientUniqueId = ActivePatientUniqueId, Type = Pharmacy.DataContract.TaskItem.TaskItemType.FollowUp }
            });
        }

        /// <summary>The incident editor opens on a new incident of the active patient about the Rx; the patient file saves it when it closes.</summary>
        private void CreateIncident()
        {
            var item = GetRibbonPrescriptionItems().FirstOrDefault(i => i.PrescriptionServiceSummary != null);
            EventManager.Publish<ShowShellRibbonMenuSmartPopupEvent>(new ShowShellRibbonMenuSmartPopupEventWithData<PatientIncidentDataContract>
            {
                Show = true,
                SmartPopupType = ShellRibbonMenuSmartPopupType.PatientIncident,
                AdditionalData = new PatientIncidentDataContract
                {
                    PatientUniqueId = ActivePatientUniqueId,
                    PrescriptionRxUniqueId = item?.PrescriptionIdentifier,
                    PrescriptionRxNumber = item?.RxNumber,
                    PrescriptionProductName = item?.PrescriptionServiceSummary.MedicationName,
                    PrescriptionMedicationStrength = item?.PrescriptionServiceSummary.MedicationStrength,
                    PrescriptionMedicationForm = item?.PrescriptionServiceSummary.MedicationForm
                }
            });
        }

        /// <summary>The note editor opens on the Rx: a prescription note on each Rx and a service note on each dispense.</summary>
        private void AttachNotes()
        {
            var attachNotesEvent = new AttachNotesEvent();
            attachNotesEvent.NoteData.Module = Pharmacy.DataContract.ModuleType.Prescription;
            attachNotesEvent.NoteData.PatientUniqueId = ActivePatientUniqueId;
            foreach (var item in GetRibbonPrescriptionItems().Where(i => i.PrescriptionServiceSummary != null))
            {
                attachNotesEvent.NoteData.AddParameter(NoteType.Prescription, item.PrescriptionIdentifier, ModuleSpecificType.None, item.RxDisNumber, item.RxNumber.ToString(), string.Empty);
                attachNotesEvent.NoteData.AddParameter(NoteType.Service, item.PrescriptionServiceUniqueId, ModuleSpecificType.None, string.Empty, item.TxNumber.ToString(), string.Empty);
            }

            EventManager.Publish(attachNotesEvent);
        }

        /// <summary>The lab test editor opens on a new lab result of the active patient.</summary>
        private void CreateLabTest()
        {
            EventManager.Publish<ShowShellRibbonMenuSmartPopupEvent>(new ShowShellRibbonMenuSmartPopupEventWithData<LabResultDataContract>
            {
                Show = true,
                SmartPopupType = ShellRibbonMenuSmartPopupType.PatientLabTest,
                AdditionalData = new LabResultDataContract()
            });
        }

        #endregion

        #region Batch modification, move and delete

        /// <summary>The batch modification popup's changes apply to each Rx.</summary>
        private void OnModifyRx(ModifyRxEvent e)
        {
            if (e.ModifyRxDataContract == null)
            {
                return;
            }

            var contexts = GetRibbonPrescriptionServices().Select(s => new WorkflowModifyRxContextDataContract
            {
                PrescriptionIdentifier = s.PrescriptionSpecific.PrescriptionIdentifier,
                PrescriptionServiceSpecificUniqueId = s.PrescriptionServiceSpecific.UniqueId,
                RxNumber = (long)s.PrescriptionSpecific.RxNumber,
                TxNumber = (long)s.PrescriptionServiceSpecific.TxNumber
            }).ToList();
            if (contexts.Any())
            {
                _updatePrescriptionServiceWorkflowProxy.BatchModifyRx(CurrentMasterIdentifier, e.ModifyRxDataContract, contexts, false, null);
            }
        }

        /// <summary>The external providers that the linked-pharmacy service lists, kept (once per list sent) for the provider popup.</summary>
        private void OnLoadExternalProviderList(LoadExternalProviderListEvent e)
        {
            if (_lastLoadExternalProviderListUniqueId.HasValue && _lastLoadExternalProviderListUniqueId == e?.UniqueId)
            {
                return;
            }

            _lastLoadExternalProviderListUniqueId = e?.UniqueId;
            _patientExternalProviders = new ObservableConcurrentCollection<ExternalProviderItemViewModel>(
                (e?.ExternalProviders ?? new ExternalProviderDataContract[0]).OrderBy(p => p.Name).Select(p => new ExternalProviderItemViewModel(p, null)).ToList());
        }

        /// <summary>The provider popup offers the external providers; those set to include or exclude go to each Rx through the batch modification.</summary>
        private void ShowManageProviders()
        {
            EventManager.Publish<ShowShellRibbonMenuSmartPopupEvent>(new ShowShellRibbonMenuSmartPopupEventWithDataAndResponseCallback<List<ExternalProviderSelectItemViewModel>, List<ExternalProviderSelectItemViewModel>>
            {
                Show = true,
                SmartPopupType = ShellRibbonMenuSmartPopupType.RxManageExternalProvider,
                AdditionalData = (_patientExternalProviders ?? new ObservableConcurrentCollection<ExternalProviderItemViewModel>()).Select(p => new ExternalProviderSelectItemViewModel(p.Provider, null)).ToList(),
                ResponseCallback = response =>
                {
                    if (!response.IsCancelled && response.Value != null && response.Value.Any())
                    {
                        OnModifyRx(new ModifyRxEvent
                        {
                            ModifyRxDataContract = new ModifyRxDataContract
                            {
                                ExternalPoviderModifications = response.Value.ToDictionary(p => p.ServiceUniqueId, p => p.RxManageProviderSelection == ExternalProviderSelectItemViewModel.IncludeExcludeEnum.Include)
                            }
                        });
                    }
                }
            });
        }

        /// <summary>The Rx move to the patient chosen in the move popup.</summary>
        private void OnMoveRx(MoveRxEvent e)
        {
            if (e.PatientToMove == null)
            {
                return;
            }

            var services = GetRibbonPrescriptionServices();
            if (services.Any())
            {
                _movePrescriptionWorkflowProxy.BatchMove(CurrentMasterIdentifier, true, e.PatientToMove.UniqueId, services);
            }
        }

        private void DeletePrescriptions()
        {
            var services = GetRibbonPrescriptionServices();
            if (services.Any())
            {
                _deletePrescriptionWorkflowProxy.BatchDelete(CurrentMasterIdentifier, true, services);
            }
        }

        /// <summary>Deletes the dispense (the service) of each Rx.</summary>
        private void DeletePrescriptionServices()
        {
            var services = GetRibbonPrescriptionItems()
                .Where(i => i.PrescriptionServiceSummary != null)
                .Select(i => new DeletePrescriptionServiceDataContract
                {
                    PrescriptionUniqueId = i.PrescriptionServiceSummary.PrescriptionUniqueId,
                    PrescriptionRxUniqueId = i.PrescriptionServiceSummary.PrescriptionIdentifier,
                    PrescriptionServiceUniqueId = i.PrescriptionServiceSummary.PrescriptionServiceUniqueId,
                    RxNumber = i.RxNumberPadded,
                    TxNumber = i.TxNumberPadded,
                    DispensedQuantity = i.PrescriptionServiceSummary.QtyIssued.GetValueOrDefault(),
                    ProductName = i.PrescriptionServiceSummary.MedicationName,
                    MedicationStrength = i.PrescriptionServiceSummary.MedicationStrength,
                    MedicationForm = i.PrescriptionServiceSummary.MedicationForm
                })
                .ToList();
            if (services.Any())
            {
                _deletePrescriptionServiceWorkflowProxy.BatchDeleteService(CurrentMasterIdentifier, services);
            }
        }

        #endregion

        #region Intervention and authorization codes

        private DelegateCommand _rxAddInterventionAuthorizationCodeCommand;

        public ICommand RxAddInterventionAuthorizationCodeCommand => _rxAddInterventionAuthorizationCodeCommand ?? (_rxAddInterventionAuthorizationCodeCommand = new DelegateCommand(ShowBatchSpecialConsiderationEditor));

        /// <summary>Whether the intervention/authorization code popup (the batch special-consideration editor) is open.</summary>
        public bool IsShowSpecialConsiderationEditor
        {
            get { return _isShowSpecialConsiderationEditor; }
            set
            {
                _isShowSpecialConsiderationEditor = value;
                RaisePropertyChanged(() => IsShowSpecialConsiderationEditor);
            }
        }

        /// <summary>The batch special-consideration editor; its save goes to each Rx, its cancel closes the popup.</summary>
        public ISpecialConsiderationsEditorViewModel BatchSpecialConsiderationEditor
        {
            get
            {
                if (!_batchSpecialConsiderationEditorLazy.IsValueCreated)
                {
                    _batchSpecialConsiderationEditorLazy.Value.UpdateBindingAction += OnBatchSpecialConsiderationsSaved;
                    _batchSpecialConsiderationEditorLazy.Value.CancelAction += () => IsShowSpecialConsiderationEditor = false;
                }

                return _batchSpecialConsiderationEditorLazy.Value;
            }
        }

        /// <summary>
        /// The editor opens empty, with one tab per applicable coverage card of the patient (its
        /// third-party group), as the special-consideration grids group their rows.
        /// </summary>
        private void ShowBatchSpecialConsiderationEditor()
        {
            var patient = ViewModelFactory.ApplicationContext.ActivePatient;
            var insurances = _insuranceDataHandlerLazy.Value.ReadAllWithCards();
            var patientThirdParties = _thirdPartyHelperLazy.Value.GetThirdParties(new LoadThirdPartiesParam
            {
                ApplicableCoverageCards = patient?.PatientCardCollection,
                Cards = insurances,
                ThirdParties = insurances.Where(i => i.Cards != null).SelectMany(i => i.Cards).Select(c => c.ThirdParty)
            }).PatientThirdParties;

            var groupDescription = new PropertyGroupDescription("CurrentGroup");
            foreach (var card in patientThirdParties.Keys)
            {
                var group = GetViewModelFactory<IThirdPartyGroupViewModel>(true).Value;
                RequestNavigate(group, NavigationRequestType.Navigate, new object[] { card, insurances.First(i => i.Cards != null && i.Cards.Any(c => c.UniqueId == card.Card.UniqueId)), card.Beneficiary });
                groupDescription.GroupNames.Add(group);
            }

            BatchSpecialConsiderationEditor.LoadSpecialConsiderations(new ObservableConcurrentCollection<IThirdPartySettingsGridViewItemModel>(),
                new ObservableCollection<GroupDescription> { groupDescription }, null, null, Guid.Empty, null);
            IsShowSpecialConsiderationEditor = true;
        }

        /// <summary>The codes added in the editor go to each Rx through the batch modification.</summary>
        private void OnBatchSpecialConsiderationsSaved(ObservableConcurrentCollection<IThirdPartySettingsGridViewItemModel> items)
        {
            IsShowSpecialConsiderationEditor = false;
            var specialConsiderations = items.Where(i => !i.IsDeleted).Select(i =>
            {
                ThirdPartySpecialConsiderationDataContract specialConsideration = null;
                i.AssignDataContext(ref specialConsideration);
                return specialConsideration;
            }).Where(sc => sc != null).ToArray();
            if (specialConsiderations.Any())
            {
                OnModifyRx(new ModifyRxEvent { ModifyRxDataContract = new ModifyRxDataContract { SpecialConsiderations = specialConsiderations } });
            }
        }

        #endregion

        #region Transfers

        /// <summary>The transfer popup opens for the transfer type; its answer comes back as TransferPrescriptionEvent.</summary>
        private void BeforeTransfer(TransferType transferType, TransferInType transferInType)
        {
            EventManager.Publish(new BeforeTransferPrescriptionEvent
            {
                TransferType = transferType,
                TransferInType = transferInType,
                NumberOfRxToTransferIsEnabled = transferType == TransferType.In && transferInType == TransferInType.CreateNewRx
            });
        }

        /// <summary>
        /// A transfer out transfers each Rx; a transfer in creates the Rx (as many as asked) or
        /// updates each Rx with the transfer. A cancelled popup publishes null. The popup closes either way.
        /// </summary>
        private void OnTransferPrescription(TransferPrescriptionEvent e)
        {
            EventManager.Publish(new ShowShellRibbonMenuSmartPopupEvent { Show = false, SmartPopupType = ShellRibbonMenuSmartPopupType.Transfer });
            if (e == null)
            {
                return;
            }

            Func<WorkflowTransferPrescriptionContextDataContract, WorkflowTransferPrescriptionContextDataContract> fill = context =>
            {
                context.TransferType = e.TransferType;
                context.TransferInType = e.TransferInType;
                context.ContactedEstablishment = e.ContactedEstablishment;
                context.ContactedEstablishmentUniqueId = e.ContactedEstablishment?.UniqueId;
                context.EstablishmentFaxNumber = e.EstablishmentFaxNumber;
                context.EstablishmentDisLocationId = e.EstablishmentDisLocationId;
                context.ContactedPharmacist = e.ContactedPharmacist;
                context.NumberOfTransferredRefills = e.NumberOfTransferredRefills;
                context.IsFullTransfer = e.IsFullTransfer;
                context.IsAutomaticTransfer = e.IsAutomaticTransfer;
                return context;
            };

            if (e.TransferType == TransferType.In && e.TransferInType == TransferInType.CreateNewRx)
            {
                _createPrescriptionWorkflowProxy.BatchCreate(CurrentMasterIdentifier, false, true, false, false, null,
                    PrescriptionAttribute.TransferIn, false, e.NumberOfRxToTransfer ?? 1, fill(new WorkflowTransferPrescriptionContextDataContract()), true);
                return;
            }

            var services = GetRibbonPrescriptionServices().ToList();
            if (e.TransferType == TransferType.Out)
            {
                // An Rx already transferred out has its transfer updated.
                services.RemoveAll(UpdateTransfer);
            }
            var contexts = services.Select(s => fill(ToTransferContext(s))).ToList();
            if (!contexts.Any())
            {
                return;
            }

            if (e.TransferType == TransferType.Out)
            {
                _transferPrescriptionWorkflowProxy.BatchTransfer(CurrentMasterIdentifier, contexts);
            }
            else
            {
                _updatePrescriptionServiceWorkflowProxy.BatchUpdateService(CurrentMasterIdentifier, contexts, null);
            }
        }

        private void DeleteTransfers(TransferType transferType)
        {
            var services = GetRibbonPrescriptionServices();
            if (services.Count == 1)
            {
                _deleteTransferPrescriptionWorkflowProxy.DeleteTransfer(CurrentMasterIdentifier, services[0], transferType);
            }
            else if (services.Any())
            {
                _deleteTransferPrescriptionWorkflowProxy.BatchDeleteTransfer(CurrentMasterIdentifier, services, transferType);
            }
        }

        #endregion

        #region Printing

        /// <summary>Prints the template for the active patient and the Rx through the printing workflow.</summary>
        private void PrintPrescriptions(PrintingTemplateType templateType)
        {
            PrintPrescriptions(new PrintingParamDataContract { TemplateType = templateType });
        }

        /// <summary>Prints the parameters, for the active patient and the Rx, through the printing workflow.</summary>
        private void PrintPrescriptions(PrintingParamDataContract printingParam)
        {
            PrintPrescriptions(printingParam, false);
        }

        /// <summary>Prints (or previews) the parameters, for the active patient and the Rx (unless they name theirs), through the printing workflow.</summary>
        private void PrintPrescriptions(PrintingParamDataContract printingParam, bool printPreview)
        {
            printingParam.NumberOfCopies = 1;
            printingParam.Patient = new DataContractBase(ActivePatientUniqueId);
            printingParam.PrescriptionServices = printingParam.PrescriptionServices ?? GetRibbonPrescriptionItems()
                .Where(i => i.PrescriptionServiceSummary != null)
                .Select(i => new DataContractBase(i.PrescriptionServiceSummary.PrescriptionServiceUniqueId))
                .ToList();
            _printWorkflowProxy.ExecutePrinting(CurrentMasterIdentifier, printingParam, !printPreview, printPreview);
        }

        /// <summary>The receipt of the Rx (the income tax receipt when asked), printed or previewed.</summary>
        private void PrintReceipt(bool isIncomeTaxReceipt, bool printPreview)
        {
            PrintPrescriptions(new PrintingReceiptParamDataContract
            {
                TemplateType = PrintingTemplateType.LaserReceipt,
                FullPatient = ViewModelFactory.ApplicationContext.ActivePatient,
                IsIncomeTaxReceipt = isIncomeTaxReceipt,
                IsRxToPrintBasedOnRxSelection = true
            }, printPreview);
        }

        /// <summary>The ribbon's receipt options open for the Rx; the options chosen come back as PrintReceiptAdvancedOptionEvent.</summary>
        private void ShowPrintReceiptAdvancedOption(bool? printPreview)
        {
            EventManager.Publish(new ShowPrintReceiptAdvancedOptionParametersEvent
            {
                PrintReceiptAdvancedOptionParametersDataContract = new PrintReceiptAdvancedOptionParametersDataContract { PrintPreview = printPreview == true, IsFromPrescription = true }
            });
        }

        /// <summary>The receipt of the Rx is printed (or previewed) with the options chosen.</summary>
        private void OnPrintReceiptAdvancedOption(PrintReceiptAdvancedOptionEvent e)
        {
            PrintPrescriptions(new PrintingReceiptParamDataContract
            {
                TemplateType = e.TemplateType,
                FullPatient = ViewModelFactory.ApplicationContext.ActivePatient,
                OverridenNumberOfCopies = e.NumberOfCopies,
                StartDate = e.StartDate,
                EndDate = e.EndDate,
                WithOtc = e.WithOtc,
                IncludeRxFullyCoveredByInsurance = e.IncludeRxFullyCoveredByInsurance,
                IncludeRxCoveredByPaperClaim = e.IncludeRxCoveredByPaperClaim,
                IncludeClinicalServices = e.IncludeClinicalServices,
                IncludeAdministrativeServices = e.IncludeAdministrativeServices,
                IsRxToPrintBasedOnRxSelection = e.IsRxToPrintBasedOnRxSelection,
                CustomMessage = e.CustomMessage,
                IsIncomeTaxReceipt = e.IsIncomeTaxReceipt,
                DisplayDisclaimer = e.DisplayDisclaimer
            }, e.PrintPreview);
        }

        /// <summary>The detailed Rx list popup closes with its parameters (null when cancelled), which are printed (or previewed, as the popup asks).</summary>
        private void OnPrintDetailedRxList(ShowShellRibbonMenuSmartPopupEvent e)
        {
            if (!e.Show && e.SmartPopupType == ShellRibbonMenuSmartPopupType.PrintDetailedRxList
                && e is ShowShellRibbonMenuSmartPopupEventWithData<PrintPrescriptionListParamDataContract> chosen && chosen.AdditionalData != null)
            {
                chosen.AdditionalData.TemplateType = PrintingTemplateType.PrescriptionList;
                PrintPrescriptions(chosen.AdditionalData, chosen.AdditionalData.PrintPreview);
            }
        }

        private void PrintCompoundPreparationSheet()
        {
            PrintPrescriptions(new PrintCompoundPreparationSheetParamDataContract { TemplateType = PrintingTemplateType.CompoundPreparationSheet });
        }

        private void PrintPatientAdvices()
        {
            PrintPrescriptions(new PrintingPatientAdvicesParamDataContract { TemplateType = PrintingTemplateType.PatientAdvices });
        }

        /// <summary>The pillbox justification popup fills its list from the active patient before it shows.</summary>
        private void ShowPrintPillboxJustification()
        {
            EventManager.Publish(new ShowPrintPillboxJustificationParametersEvent());
        }

        /// <summary>The authorization code request popup groups the Rx by prescriber.</summary>
        private void ShowPrintAuthorizationCodeRequest()
        {
            EventManager.Publish(new ShowPrintAuthorizationCodeRequestParametersEvent { PrescriptionServices = GetRibbonPrescriptionServices() });
        }

        /// <summary>The requests grouped in the popup are printed (or previewed); a cancelled popup prints nothing.</summary>
        private void OnPrintAuthorizationCodeRequest(PublishPrintAuthorizationCodeRequestNewParametersEvent e)
        {
            EventManager.Publish(new ShowShellRibbonMenuSmartPopupEvent { Show = false, SmartPopupType = ShellRibbonMenuSmartPopupType.PrintAuthorizationCodeRequest });
            if (!e.Cancelled && e.Prescriptions != null && e.Prescriptions.Any())
            {
                _printWorkflowProxy.ExecutePrinting(CurrentMasterIdentifier, new PrintAuthorizationCodeRequestParamDataContract
                {
                    TemplateType = PrintingTemplateType.AuthorizationCodeRequest,
                    NumberOfCopies = 1,
                    Patient = new DataContractBase(ActivePatientUniqueId),
                    Prescriptions = e.Prescriptions
                }, e.Print, !e.Print);
            }
        }

        /// <summary>The request for a specific product is printed for the prescriber and the product chosen in its popup.</summary>
        private void OnPrintAuthorizationCodeRequestForSpecificProduct(PublishPrintAuthorizationCodeRequestForSpecificProductNewParametersEvent e)
        {
            EventManager.Publish(new ShowShellRibbonMenuSmartPopupEvent { Show = false, SmartPopupType = ShellRibbonMenuSmartPopupType.PrintAuthorizationCodeRequestForSpecificProduct });
            if (!e.Cancelled && e.Prescriber != null && e.ProductSearchResult != null)
            {
                _printWorkflowProxy.ExecutePrinting(CurrentMasterIdentifier, new PrintAuthorizationCodeRequestForSpecificProductParamDataContract
                {
                    TemplateType = PrintingTemplateType.AuthorizationCodeRequestForSpecificProduct,
                    NumberOfCopies = 1,
                    Patient = new DataContractBase(ActivePatientUniqueId),
                    PrescriberUniqueId = e.Prescriber.UniqueId,
                    ProductUniqueId = e.ProductSearchResult.ProductUniqueId
                }, true, false);
            }
        }

        /// <summary>The refill authorization popup groups the Rx by prescriber.</summary>
        private void ShowPrintRefillAuthorization()
        {
            EventManager.Publish(new ShowPrintRefillAuthorizationParametersEvent { PrescriptionServices = GetRibbonPrescriptionServices() });
        }

        /// <summary>
        /// The refill authorization requests of the popup are created (sent and printed as the
        /// popup asks) through the electronic refill authorization workflow.
        /// </summary>
        private void OnPrintRefillAuthorization(PublishPrintRefillAuthorizationNewParametersEvent e)
        {
            EventManager.Publish(new ShowShellRibbonMenuSmartPopupEvent { Show = false, SmartPopupType = ShellRibbonMenuSmartPopupType.PrintRefillAuthorization });
            if (e.Cancelled || e.Prescriptions == null || !e.Prescriptions.Any())
            {
                return;
            }

            _createElectronicRefillAuthorizationWorkflowProxy.Create(CurrentMasterIdentifier, new TorsaTroCreateElectronicRefillAuthorizationDataContract
            {
                Source = e.SourceERar,
                Patient = new DataContractBase(ActivePatientUniqueId),
                HealthProfessionalsPrescriptions = e.Prescriptions,
                Comment = e.Comment,
                Urgency = e.MarkAsUrgent ? TorsaTroERarUrgency.Urgent : TorsaTroERarUrgency.Normal,
                PatientConsentStatus = e.ObtainedPatientConsent ? TorsaTroERarPatientConsentStatus.Accepted : TorsaTroERarPatientConsentStatus.Unknown,
                SendAfterCreation = e.SendAfterCreation,
                Print = e.Print,
                HidePharmacist = e.HidePharmacist,
                IncludePharmacistInitials = e.IncludePharmacistInitials,
                IncludeRequestDate = e.IncludeRequestDate,
                IncludeClinicalInformation = e.IncludeClinicalInformation,
                Priority = e.Priority,
                CommunicationReason = e.CommunicationReason
            });
        }

        /// <summary>The MAR popup opens with every section enabled.</summary>
        private void ShowPrintMedicationAdministrationRecord()
        {
            EventManager.Publish(new ShowPrintMedicationAdministrationRecordParametersEvent { EnabledSection = EnabledOptionMedicationAdministrationRecord.All });
        }

        /// <summary>The MAR built by its popup is printed (or previewed); the popup closes on print or cancel.</summary>
        private void OnCloseMedicationAdministrationRecord(PublishCloseMedicationAdministrationRecordEvent e)
        {
            if (e.Action != CloseMedicationAdministrationRecordAction.Print && e.Action != CloseMedicationAdministrationRecordAction.Cancel)
            {
                return;
            }

            EventManager.Publish(new ShowShellRibbonMenuSmartPopupEvent { Show = false, SmartPopupType = ShellRibbonMenuSmartPopupType.PrintMedicationAdministrationRecord });
            if (e.Action == CloseMedicationAdministrationRecordAction.Print && e.PrintingMedicationAdministrationRecordParam != null)
            {
                var printPreview = e.PrintingMedicationAdministrationRecordParam.PrintPreview;
                _printWorkflowProxy.ExecutePrinting(CurrentMasterIdentifier, e.PrintingMedicationAdministrationRecordParam, !printPreview, printPreview);
            }
        }

        /// <summary>The pillbox justification chosen in its popup is printed; a cancelled popup prints nothing.</summary>
        private void OnPrintPillboxJustification(PublishPrintPillboxJustificationNewParametersEvent e)
        {
            EventManager.Publish(new ShowShellRibbonMenuSmartPopupEvent { Show = false, SmartPopupType = ShellRibbonMenuSmartPopupType.PrintPillboxJustification });
            if (!e.Cancelled && e.PillboxJustification != null)
            {
                PrintPrescriptions(new PrintPillboxJustificationParamDataContract { TemplateType = PrintingTemplateType.PillboxJustification, PillboxJustification = e.PillboxJustification });
            }
        }

        /// <summary>The chronic service justification popup closes with the chosen justification (null when cancelled), which is printed.</summary>
        private void OnPrintChronicServiceJustification(ShowShellRibbonMenuSmartPopupEvent e)
        {
            if (!e.Show && e.SmartPopupType == ShellRibbonMenuSmartPopupType.PrintChronicServiceJustification
                && e is ShowShellRibbonMenuSmartPopupEventWithData<ChronicServiceJustificationDataContract> chosen && chosen.AdditionalData != null)
            {
                PrintPrescriptions(new PrintChronicServiceJustificationParamDataContract { TemplateType = PrintingTemplateType.ChronicServiceJustification, ChronicServiceJustification = chosen.AdditionalData });
            }
        }

        /// <summary>The compound breakdown popup answers with the cost inclusion (null when cancelled); the breakdown is printed.</summary>
        private void OnCompoundBreakdownParameters(CompoundBreakdownParametersEvent e)
        {
            EventManager.Publish(new ShowShellRibbonMenuSmartPopupEvent { Show = false, SmartPopupType = ShellRibbonMenuSmartPopupType.PrintCompoundBreakdown });
            if (e.IncludeCost.HasValue)
            {
                PrintPrescriptions(new PrintCompoundBreakdownParamDataContract { TemplateType = PrintingTemplateType.CompoundBreakdownList, IncludeCost = e.IncludeCost.Value });
            }
        }

        /// <summary>The delivery form's parameters popup answers through its callback; the form of the Rx is printed (or previewed) as a receipt or a label.</summary>
        private void ShowPrintDeliveryForm()
        {
            EventManager.Publish<ShowShellRibbonMenuSmartPopupEvent>(new ShowShellRibbonMenuSmartPopupEventWithResponseCallback<PrintDeliveryFormParametersResponse>
            {
                Show = true,
                SmartPopupType = ShellRibbonMenuSmartPopupType.PrintDeliveryForm,
                ResponseCallback = response =>
                {
                    if (response.IsCancelled || response.Value == null)
                    {
                        return;
                    }

                    var chosen = response.Value;
                    PrintPrescriptions(new PrintingDeliveryFormParamDataContract(chosen.IsThermalReceiptFormat ? PrintingTemplateType.DeliveryReceiptAlt : PrintingTemplateType.DeliveryLabel)
                    {
                        FullPatient = ViewModelFactory.ApplicationContext.ActivePatient,
                        AddressType = chosen.AddressType,
                        ExcludeReceiptTotal = chosen.ExcludeReceiptTotal,
                        OverridenNumberOfCopies = chosen.NumberOfCopies,
                        StartDate = chosen.StartDate,
                        EndDate = chosen.EndDate,
                        IsRxToPrintBasedOnRxSelection = true
                    }, chosen.PrintPreview);
                }
            });
        }

        /// <summary>
        /// The compliance pack chosen in the popup that this screen's ribbon opened (a copy of the
        /// template, else the type, format and layout chosen) is printed or previewed, as the
        /// template editor's preview prints it, for the Rx of the ribbon.
        /// </summary>
        private void OnPrintCompliancePack(PublishCompliancePackNewParametersEvent e)
        {
            if (!_isCompliancePackAsked)
            {
                return;
            }

            _isCompliancePackAsked = false;
            EventManager.Publish(new ShowShellRibbonMenuSmartPopupEvent { Show = false, SmartPopupType = ShellRibbonMenuSmartPopupType.PrintCompliancePack });
            if (e.Cancelled || !e.StartDate.HasValue || !e.DaysCount.HasValue)
            {
                return;
            }

            PrintCompliancePack(e.ToPrintingParameters(), e.PreviewCompliancePack);
        }

        /// <summary>The preparation (and follow-up) sheets chosen in the popup that this screen's ribbon opened are printed or previewed for the Rx.</summary>
        private void OnPrintCompliancePackPreparation(PublishCompliancePackPreparationNewParametersEvent e)
        {
            if (!_isCompliancePackPreparationAsked)
            {
                return;
            }

            _isCompliancePackPreparationAsked = false;
            EventManager.Publish(new ShowShellRibbonMenuSmartPopupEvent { Show = false, SmartPopupType = ShellRibbonMenuSmartPopupType.PrintCompliancePackPreparation });
            if (e.Cancelled)
            {
                return;
            }

            PrintCompliancePack(e.ToPrintingParameters(), e.PrintPreview);
        }

        /// <summary>The compliance-pack parameters printed or previewed for the active patient and the Rx of the ribbon.</summary>
        private void PrintCompliancePack(PrintCompliancePackParamDataContract parameters, bool printPreview)
        {
            parameters.FullPatient = ViewModelFactory.ApplicationContext.ActivePatient;
            parameters.FullPrescriptionServices = GetRibbonPrescriptionServices();
            PrintPrescriptions(parameters, printPreview);
        }

        /// <summary>The popups of the schedule list and of the professional communication print the Rx given to them.</summary>
        private void ShowPrintParametersPopup(ShellRibbonMenuSmartPopupType smartPopupType)
        {
            EventManager.Publish<ShowShellRibbonMenuSmartPopupEvent>(new ShowShellRibbonMenuSmartPopupEventWithData<PrintPatientFileNotesAdditionalData>
            {
                Show = true,
                SmartPopupType = smartPopupType,
                AdditionalData = new PrintPatientFileNotesAdditionalData { PrescriptionServices = GetRibbonPrescriptionServices() }
            });
        }

        #endregion
    }
}
