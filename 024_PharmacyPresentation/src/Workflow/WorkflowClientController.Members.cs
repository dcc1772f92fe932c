using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Infrastructure.Common.Event;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Interface;
using Infrastructure.DataContract.Workflow;
using Infrastructure.Workflow.Client;
using Infrastructure.Workflow.Client.Enum;
using Infrastructure.Workflow.Client.Event;
using Infrastructure.Workflow.Client.Interface;
using Pharmacy.DataContract.Common;
using Pharmacy.DataContract.Communication;
using Pharmacy.DataContract.DIS;
using Pharmacy.DataContract.Enum;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.Prescription;
using Pharmacy.DataContract.Printing;
using Pharmacy.DataContract.Printing.Data;
using Pharmacy.DataContract.TorsaTro;
using Pharmacy.DataContract.Workflow;
using Pharmacy.DataContract.Workflow.Definition.DIS;
using Pharmacy.Presentation.Container.Parameter;
using Pharmacy.Presentation.ViewModel;
using Pharmacy.Presentation.ViewportManager;
using Pharmacy.Presentation.Workflow.Event;

namespace Pharmacy.Presentation.Workflow
{
    /// <summary>
    /// The controller members that the pieces and the callers use and no piece holds.
    /// </summary>
    public partial class WorkflowClientController
    {
        #region Context

        /// <summary>
        /// Clears the active workflow without switching the view.
        /// </summary>
        public void ResetWorkflowContext()
        {
            SetActiveWorkflowContext(new ActiveWorkflowParameters(null) { IgnoreSwitchingView = true }, false, null);
        }

        private void ResetActivePatient()
        {
            _applicationContext.ActivePatient = null;
        }

        private void ResetActiveGroup()
        {
            _applicationContext.ActiveGroup = null;
        }

        private void ResetActivePatientGroup()
        {
            _applicationContext.ActivePatientGroup = null;
        }

        /// <summary>
        /// Drops the selected, loading and current master contexts, as the application context
        /// does when it flushes.
        /// </summary>
        public void FlushContext()
        {
            lock (_selectedWorkflowLock)
            {
                _selectedWorkflowDataContext = null;
                _lastWorkflowBeforePrint = null;
            }
            CurrentlyLoadingMasterWorkflowDataContext = null;
            SetCurrentMasterWorkflow(null);
        }

        /// <summary>
        /// A workflow may be selected while no switch is under way and no other user holds it.
        /// </summary>
        public bool AllowSelection(IWorkflowDataContext workflowDataContext)
        {
            if (_settingActiveWorkflow)
                return false;
            return workflowDataContext == null || !_applicationContext.IsWorkflowLocked(workflowDataContext);
        }

        public void SetActiveWorkflow(IWorkflowDataContext workflowDataContext, bool ignoreViewSwitching = false)
        {
            SetActiveWorkflowContext(new ActiveWorkflowParameters(workflowDataContext) { IgnoreSwitchingView = ignoreViewSwitching }, true, null);
        }

        /// <summary>
        /// The workflow picked in the workflow list: its screens are told first, then it is
        /// activated and the previous one deactivated.
        /// </summary>
        public void SetViewActiveWorkflow(IWorkflowDataContext workflowDataContext, bool ignoreViewSwitching = false)
        {
            EventManager.Publish(new BeforeWorkflowSelectionEvent { WorkflowInstanceId = GetInstanceId(workflowDataContext) });
            SetActiveWorkflowContext(new ActiveWorkflowParameters(workflowDataContext)
            {
                IgnoreSwitchingView = ignoreViewSwitching,
                Activate = true,
                Deactivate = true
            }, true, null);
        }

        public void SelectWorkflow(IWorkflowDataContext workflowItem)
        {
            if (AllowSelection(workflowItem))
                SetViewActiveWorkflow(workflowItem);
        }

        /// <summary>
        /// Sets the active workflow; the view stays as it is.
        /// </summary>
        private void SetActiveWorkflowWithoutManageView(IWorkflowDataContext workflowDataContext, bool activate = true, bool async = true)
        {
            SetActiveWorkflowContext(new ActiveWorkflowParameters(workflowDataContext)
            {
                IgnoreSwitchingView = true,
                Activate = activate
            }, async, null);
        }

        public void SwitchBackToWorkflow(IWorkflowDataContext masterWorflow)
        {
            SetActiveWorkflowContext(new ActiveWorkflowParameters(masterWorflow), true, null);
        }

        public void SwitchBackToPatientFile()
        {
            var master = CurrentMasterWorkflowDataContext;
            if (master != null && master.Key != null)
                ShowView(ViewportViews.PatientRead, patientIdentifier: (Guid)master.Key);
        }

        private bool IsCurrentMasterWorkflowDifferent(IWorkflowDataContext workflowDataContext)
        {
            return GetInstanceId(CurrentMasterWorkflowDataContext) != GetInstanceId(workflowDataContext);
        }

        /// <summary>
        /// Called under the selection lock when the active workflow changes: the master of the new
        /// workflow becomes the current master, and the view follows unless asked not to.
        /// </summary>
        private void ReceiveCurrentWorkflow(CurrentWorkflowChangingEvent currentWorkflowChangingEvent)
        {
            var newMaster = GetMasterWorkflowDataContext(currentWorkflowChangingEvent.NewWorkflow);
            if (GetInstanceId(newMaster) != GetInstanceId(_lastEventWorkflowDataContext))
                SetCurrentMasterWorkflow(newMaster, null, GetMasterWorkflowDataContext(currentWorkflowChangingEvent.OldWorkflow));
            if (!currentWorkflowChangingEvent.IgnoreViewSwitching)
                ManageCurrentView(currentWorkflowChangingEvent);
        }

        /// <summary>
        /// Shows the patient file of a patient master that becomes current.
        /// </summary>
        private void ManageCurrentView(CurrentWorkflowChangingEvent currentWorkflowChangingEvent)
        {
            var newWorkflow = currentWorkflowChangingEvent.NewWorkflow;
            if (newWorkflow == null || newWorkflow.Key == null || !IsMasterWorkflow(newWorkflow))
                return;
            if (newWorkflow.WorkflowType == WorkflowType.Patient || newWorkflow.WorkflowType == WorkflowType.ConsultPatient)
                ShowView(ViewportViews.PatientRead, patientIdentifier: (Guid)newWorkflow.Key);
        }

        public void RegisterAssociatedWorkflowTypes(IWorkflowEntityProxyBase moduleProxy, Guid keyIdentifier)
        {
            _workflowClientManager.RegisterAssociatedWorkflowTypes(moduleProxy, keyIdentifier);
        }

        public void WorkflowClientProxyPublish<TType>(string channel, TType request)
        {
            WorkflowClientProxy.Publish(channel, request);
        }

        #endregion

        #region Proxy events

        private void OnMasterWorkflowCreated(object sender, WorkflowDataContextEventArgs e)
        {
            GetOrAdd(e.DataContext);
        }

        private void OnMasterWorkflowDataContextCreated(object sender, WorkflowDataContextEventArgs e)
        {
            GetOrAdd(e.DataContext);
        }

        private void CreationPrescribeAcceptedERarPrescriptionWorkflowCallBack(object sender, WorkflowDataContextEventArgs e)
        {
            GetOrAdd(e.DataContext);
        }

        /// <summary>
        /// Credential requests of the workflows go to the DIS data handler; the other requests are
        /// answered by the screens that listen to their proxy.
        /// </summary>
        private void OnInitializeRequestDataOnEvent(object sender, InitializeRequestDataEventArgs e)
        {
            if (e.RequestName == ChangeUserPasswordWorkflowDefinition.ChangeUserPasswordRequest)
                DisDataHandler.ChangeUserPasswordRequestedEvent(e);
            else if (e.RequestDataContract != null && e.RequestDataContract.DefaultValue is DisCredentialContextDataContract)
                DisDataHandler.AuthenticationRequestedEvent(e);
        }

        private void OnMasterWorkflowDataContextStatusChanged(object sender, WorkflowDataContextStatus previousContextStatus)
        {
            var workflowDataContext = sender as IWorkflowDataContext ?? CurrentlyLoadingMasterWorkflowDataContext;
            _onWorkflowDataContextStatusChangedHandler.RaiseEvent(this, new WorkflowDataContextStatusChanged(workflowDataContext, previousContextStatus));
        }

        #endregion

        #region Views

        public void ShowView(ViewportViews viewIdentifier, ViewParameterCollection parameterCollection = null, Guid patientIdentifier = default(Guid))
        {
            ViewportManager.RequestNavigate(viewIdentifier, parameterCollection, patientIdentifier);
            if (ViewportManager.CurrentView.TryGetValue("ShellViewportRegion", out var currentView))
                ActiveViewModel = currentView.Item2;
        }

        private void ShowViewWithoutWorkflow(ViewportViews viewIdentifier, ViewParameterCollection parameterCollection = null)
        {
            ResetWorkflowContext();
            ShowView(viewIdentifier, parameterCollection);
        }

        public void StartManagement(string customAddress = null)
        {
            ResetWorkflowContext();
            ResetActivePatient();
            ResetActiveGroup();
            PresentationModule.CreateManagementBrowserView(ViewFactory);
            var webAddress = new WebAddress
            {
                Address = customAddress ?? _applicationContext.GetConfiguration<string>(ConfigurationProperty.AdministrativePortalUrl),
                AuthorizationHeader = _applicationContext.GetAuthorizationHeader(BrowserTypeLink.AdministrativePortal),
                TypeLink = BrowserTypeLink.AdministrativePortal
            };
            ShowView(ViewportViews.ManagementView, new ViewParameterCollection
            {
                { "ForceRefresh", true },
                { "Address", webAddress }
            });
        }

        public void StartProfessionalService() => ShowViewWithoutWorkflow(ViewportViews.ProfessionalServices);

        public void StartReport() => ShowViewWithoutWorkflow(ViewportViews.ReportRead);

        public void StartRxVigilance() => ShowViewWithoutWorkflow(ViewportViews.RxVigilanceView);

        public void StartPendingTransaction() => ShowViewWithoutWorkflow(ViewportViews.PendingTransactions);

        public void StartDashboard() => ShowViewWithoutWorkflow(ViewportViews.Dashboard);

        public void StartBalanceOwingTransaction() => ShowViewWithoutWorkflow(ViewportViews.BalanceOwingTransactions);

        public void StartPatientGroups() => ShowViewWithoutWorkflow(ViewportViews.PatientGroups);

        public void StartTorsaTroRequests() => ShowViewWithoutWorkflow(ViewportViews.TorsaTroRequests);

        public void StartAutomaticDispensersTransactions() => ShowViewWithoutWorkflow(ViewportViews.AutomaticDispensersTransactions);

        public void StartPatientMessages() => ShowViewWithoutWorkflow(ViewportViews.PatientMessages);

        public void StartCarePlanNote() => ShowViewWithoutWorkflow(ViewportViews.CarePlanNote);

        public void StartCompliancePack() => ShowViewWithoutWorkflow(ViewportViews.CompliancePack);

        public void StartPreAuthorizedRefillsEPListView() => ShowViewWithoutWorkflow(ViewportViews.PreAuthorizedRefillsList);

        public void StartPreAuthorizedRefillListView() => ShowViewWithoutWorkflow(ViewportViews.PreAuthorizedRefillList);

        public void StartLabTests(int? labTestTabIndex)
        {
            ViewParameterCollection parameters = null;
            if (labTestTabIndex != null)
            {
                parameters = new ViewParameterCollection
                {
                    { LabTestParameter.ParameterLabTestTabIndex, labTestTabIndex }
                };
            }
            ShowViewWithoutWorkflow(ViewportViews.LabTests, parameters);
        }

        public void StartAgendaView(ShowAppointmentWindowParamDataContract showAppointmentWindowParam)
        {
            ViewParameterCollection parameters = null;
            if (showAppointmentWindowParam != null)
            {
                parameters = new ViewParameterCollection
                {
                    { AgendaParameter.ParameterShowAppointmentWindowParam, showAppointmentWindowParam }
                };
            }
            ShowView(ViewportViews.AgendaView, parameters);
        }

        public void StartCommunication(PatientDataContract patient, IEnumerable<PrescriptionServiceDataContract> prescriptions, List<MessageItem> messageItems,
            CommunicationMessage? message, bool reloadConfiguration)
        {
            ShowView(ViewportViews.Communications, new ViewParameterCollection
            {
                { CommunicationParameter.ParameterPatient, patient },
                { CommunicationParameter.ParameterPrescriptions, prescriptions },
                { CommunicationParameter.ParameterMessageItem, messageItems },
                { CommunicationParameter.ParameterMessage, message },
                { CommunicationParameter.ParameterReloadConfiguration, reloadConfiguration }
            });
        }

        public void StartPreAuthorizedRefillsPatientView()
        {
            StartPreAuthorizedRefillsPatientView(CurrentMasterWorkflowDataContext, true);
        }

        /// <summary>
        /// Shows the pre-authorized refills of the consultation's patient; the workflow context is
        /// cleared first unless it is kept.
        /// </summary>
        private void StartPreAuthorizedRefillsPatientView(IWorkflowDataContext consultation, bool keepWorkflowContext)
        {
            if (!keepWorkflowContext)
                ResetWorkflowContext();
            var patientIdentifier = consultation != null && consultation.Key != null ? (Guid)consultation.Key : Guid.Empty;
            ShowView(ViewportViews.PreAuthorizedRefillsPatient, null, patientIdentifier);
        }

        #endregion

        #region Patient file

        public void StartSearchPatientFile(bool sync = false)
        {
            if (sync)
                DoStartSearchPatientFile();
            else
                _workflowUpdateQueue.Enqueue(DoStartSearchPatientFile, true);
        }

        private void DoStartSearchPatientFile()
        {
            ResetWorkflowContext();
            ResetActivePatient();
            ResetActiveGroup();
            ShowView(ViewportViews.PatientSearch);
        }

        /// <summary>
        /// Refused while a workflow switch is under way; otherwise the patient search is shown at
        /// once.
        /// </summary>
        public bool StartSearchPatientFileBeforeInactivateApplication()
        {
            if (_settingActiveWorkflow)
                return false;
            StartSearchPatientFile(true);
            return true;
        }

        public void StartConsultationPatientFile(ConsultationPatientFileParameter patientFileParameter)
        {
            _workflowUpdateQueue.Enqueue(() => DoStartConsultationPatientFile(patientFileParameter), true);
        }

        /// <summary>
        /// False when the patient's consultation is held by another user; otherwise it is cancelled
        /// (if open) and true is returned.
        /// </summary>
        public bool CancelConsultationPatient(Guid patientUniqueId)
        {
            var consultation = GetMasterWorkflowDataContext(patientUniqueId);
            if (consultation == null)
                return true;
            if (_applicationContext.IsWorkflowLocked(consultation))
                return false;
            ConsultPatientWorkflowProxy.CancelConsultPatient(consultation.InstanceId);
            return true;
        }

        public void RestartConsultationPatient(Guid patientUniqueId)
        {
            if (CancelConsultationPatient(patientUniqueId))
                StartConsultationPatientFile(new ConsultationPatientFileParameter(patientUniqueId));
        }

        /// <summary>
        /// Cancels the patient creation under way and opens the file of the patient found instead.
        /// </summary>
        public void CancelCreatePatientFileAndStartConsultationPatientFile(PatientDataContract patient, TransferFromOtherPharmacyDataContract transferFromOtherPharmacy = null)
        {
            var createPatient = CurrentMasterWorkflowDataContext;
            if (createPatient != null && createPatient.WorkflowType == WorkflowType.CreatePatient)
                CreatePatientWorkflowProxy.CancelSavePatient(createPatient);
            StartConsultationPatientFile(new ConsultationPatientFileParameter(patient.UniqueId)
            {
                ConsultationPatient = patient,
                TransferFromOtherPharmacy = transferFromOtherPharmacy
            });
        }

        /// <summary>
        /// True when the patient update of the workflow's master is open and not held by another
        /// user.
        /// </summary>
        public bool IsPatientEnable(IWorkflowDataContext workFlowDataContext)
        {
            if (workFlowDataContext == null)
                return false;
            var masterInstanceId = IsMasterWorkflow(workFlowDataContext) ? workFlowDataContext.InstanceId : workFlowDataContext.MasterUniqueId;
            var patientUpdate = IsUpdatePatientFileExist(masterInstanceId);
            return patientUpdate != null && !_applicationContext.IsWorkflowLocked(patientUpdate);
        }

        /// <summary>
        /// Read-only when another open workflow holds the prescription or its service and that
        /// workflow is locked.
        /// </summary>
        public bool IsPrescriptionReadOnly(Guid prescriptionIdentifier, Guid prescriptionServiceUniqueId, IWorkflowDataContext workflowDataContext)
        {
            var prescriptionWorkflow = FindWorkflowByIdentifier(new FindWorkflowPrescriptionParameters { PrescriptionIdentifier = prescriptionIdentifier })
                ?? FindWorkflowByIdentifier(new FindWorkflowPrescriptionParameters { PrescriptionIdentifier = prescriptionServiceUniqueId });
            return prescriptionWorkflow != null
                && GetInstanceId(prescriptionWorkflow) != GetInstanceId(workflowDataContext)
                && _applicationContext.IsWorkflowLocked(prescriptionWorkflow);
        }

        public bool IsPrescribeErarStarted(Guid erarPrescriptionUniqueId)
        {
            return WorkflowList.Values.SelectMany(master => master.Slave.Values)
                .Any(slave => slave.WorkflowType == WorkflowType.PrescribeAcceptedERarPrescription
                              && slave.Key.IsExistingInstance(slave.AdditionnalKeys, erarPrescriptionUniqueId));
        }

        #endregion

        #region Groups

        /// <summary>
        /// Reuses the group's open consultation, else asks the workflow server for one; the group
        /// consultation view follows.
        /// </summary>
        public void StartPatientGroupConsultation(ConsultationGroupFileParameter groupFileParameter)
        {
            ResetActivePatient();
            var group = groupFileParameter.GroupToLoad;
            var groupConsultation = RetrieveAllActiveMasterWorkflows(WorkflowType.ConsultPatientGroup)
                .FirstOrDefault(master => master.Key != null && (Guid)master.Key == group.UniqueId);
            if (groupConsultation != null)
            {
                SetActiveWorkflowContext(new ActiveWorkflowParameters(groupConsultation) { IgnoreSwitchingView = groupFileParameter.MustIgnoreViewSwitching }, true, null);
            }
            else
            {
                ConsultPatientGroupWorkflowProxy.ConsultPatientGroup(group);
            }
            _applicationContext.ActiveGroup = group.UniqueId;
            ShowView(ViewportViews.PatientGroupConsultation, null, group.UniqueId);
        }

        public void StartTransactionGroupConsultation(ConsultationTransactionGroupParameter transactionGroupParameter)
        {
            if (IsConsultTransactionGroupExistInWorkflowList(transactionGroupParameter.WorkflowType, transactionGroupParameter.TransactionCategory))
                return;
            ConsultTransactionGroupWorkflowProxy.ConsultTransactionGroup(transactionGroupParameter.TransactionIdentifier,
                transactionGroupParameter.Transactions?.ToArray(), transactionGroupParameter.WorkflowType,
                transactionGroupParameter.TransactionCategory, transactionGroupParameter.IsPrintByGroup);
        }

        #endregion

        #region Workflows started from screens

        public void StartManageBalanceOwing(Guid patientUniqueId, Guid prescriptionIdentifier, Guid prescriptionServiceUniqueId, long prescriptionRxNumber, bool autoCompleteMode,
            Action<IWorkflowDataContext> callback)
        {
            SetActiveWorkflowWithoutManageView(ManageBalanceOwingWorkflowProxy.ExecuteManageBalanceOwing(patientUniqueId, prescriptionIdentifier,
                prescriptionServiceUniqueId, prescriptionRxNumber, autoCompleteMode, callback), true, false);
        }

        /// <summary>
        /// The responsible's open tile workflow is reused (flag false); else a new one is started
        /// (flag true). When another user holds it, the warning names that user.
        /// </summary>
        public void StartManageDashboardTile(Guid responsibleUniqueId, Action<IWorkflowDataContext, bool> callback, Action<string> updateLockedWarningTextActionCallback)
        {
            var existing = GetWorkOrderResponsibleRelatedWorkflows()
                .FirstOrDefault(workflow => workflow.Key != null && (Guid)workflow.Key == responsibleUniqueId);
            if (existing == null)
            {
                ManageDashboardTileWorkflowProxy.ExecuteManageDashboardTile(responsibleUniqueId, context => callback?.Invoke(context, true));
                return;
            }
            if (_applicationContext.IsWorkflowLocked(existing))
            {
                var owner = (existing as IOwnershipWorkflowDataContext)?.Owner;
                updateLockedWarningTextActionCallback?.Invoke(owner == null ? string.Empty : string.Format("{0} {1}", owner.FirstName, owner.LastName));
                return;
            }
            callback?.Invoke(existing, false);
        }

        /// <summary>
        /// Cancels the tile workflow (when one was started) and opens the patient file asked for.
        /// </summary>
        public void CancelManageDashboardTile(IWorkflowDataContext workflowDataContext, StartConsultationPatientFileDataContract startConsultationPatientFile = null)
        {
            if (workflowDataContext != null)
                ManageDashboardTileWorkflowProxy.CancelManageDashboardTile(workflowDataContext);
            if (startConsultationPatientFile == null)
                return;
            if (startConsultationPatientFile.PatientAdditionalParameters != null)
                StartUpdateDirectPatient(startConsultationPatientFile.PatientUniqueId, startConsultationPatientFile.PatientAdditionalParameters);
            else
                StartConsultationPatientFile(startConsultationPatientFile.PatientUniqueId,
                    startConsultationPatientFile.PatientFileParameter ?? new ConsultationPatientFileParameter(startConsultationPatientFile.PatientUniqueId),
                    startConsultationPatientFile.CreatePrescriptionOptions);
        }

        /// <summary>
        /// Saves the tile workflow (when one was started): it ends, and its end refreshes the task
        /// items.
        /// </summary>
        public void SaveManageDashboardTile(IWorkflowDataContext workflowDataContext)
        {
            if (workflowDataContext != null)
                ManageDashboardTileWorkflowProxy.SaveManageDashboardTile(workflowDataContext);
        }

        public IEnumerable<IWorkflowDataContext> GetWorkOrderResponsibleRelatedWorkflows()
        {
            return RetrieveAllActiveMasterWorkflows(WorkflowType.ManageDashboardTile);
        }

        public void StartPreAuthorizedRefillsWorkflow(WorkflowPreAuthorizedRefillsDataContract preAuthorizedRefills)
        {
            StartConsultationPatientFile(new ConsultationPatientFileParameter(preAuthorizedRefills.PatientUniqueId)
            {
                SlaveWorkflowToCreateForMasterCallback = consultation => BatchPreAuthorizedRefillsWorkflowProxy.RenewRequest(consultation, preAuthorizedRefills)
            });
        }

        /// <summary>
        /// Prints the delivery label of a TorsaTro request through the printing workflow without
        /// consultation.
        /// </summary>
        public void StartPrintTorsaTroDeliveryLabel(TorsaTroNewRequestPatientDataContract patientDataContract, TorsaTroNewRequestRefillDataContract requestDataContract)
        {
            var delivery = requestDataContract.DeliveryInfo;
            var printingParam = new PrintTorsaTroDeliveryLabelParamDataContract
            {
                Delivery = new PrintableDeliveryDataContract(CultureInfo.CurrentCulture, TimeZoneInfo.Local)
                {
                    FirstName = patientDataContract.FirstName,
                    LastName = patientDataContract.LastName,
                    Address = delivery?.Address,
                    City = delivery?.City,
                    Province = delivery?.Province.ToString(),
                    PostalCode = delivery?.PostalCode,
                    PhoneNumber = requestDataContract.PhoneNumber,
                    PatientDataContract = patientDataContract
                }
            };
            SetActiveWorkflowWithoutManageView(PrintingWithoutConsultationWorkflowProxy.ExecutePrintingWithoutConsultation(printingParam, true, false), true, false);
        }

        #endregion
    }
}
