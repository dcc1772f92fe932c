/*
 * Declares the presentation layer's workflow client on top of IWorkflowProxyBase and
 * IWorkflowDataContextProvider. Start methods open workflows or views, lookups return master and
 * slave workflow data contexts or bools, Set methods change the active workflow, and further
 * members handle notifications and subscriptions for dashboards, composites and proxies. Every
 * Start method returns void except one that returns a bool, and StartManageBalanceOwing and
 * StartManageDashboardTile hand their result to callbacks. Changes reach consumers through OnExit
 * and two multi-thread event properties whose payload types match handler parameters of
 * IDashboardEventProvider.
 */
using Infrastructure.Common.Event;
using Infrastructure.DataContract.Workflow;
using Infrastructure.DataContract.Workflow.Notification;
using Infrastructure.Workflow.Client;
using Infrastructure.Workflow.Client.Event;
using Infrastructure.Workflow.Client.Interface;
using Pharmacy.DataContract.Agenda;
using Pharmacy.DataContract.Common;
using Pharmacy.DataContract.Communication;
using Pharmacy.DataContract.Enum;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.Prescription;
using Pharmacy.DataContract.TorsaTro;
using Pharmacy.DataContract.Transaction;
using Pharmacy.DataContract.Transaction.Enum;
using Pharmacy.DataContract.Workflow;
using Pharmacy.Presentation.Composite.Interface;
using Pharmacy.Presentation.Context;
using Pharmacy.Presentation.ViewModel;
using Pharmacy.Presentation.ViewportManager;
using Pharmacy.DataContract.DIS;
using System;
using System.Collections.Generic;
using Pharmacy.DataContract.Printing;

namespace Pharmacy.Presentation.Workflow
{
    public interface IWorkflowClientController : IWorkflowProxyBase, IWorkflowDataContextProvider
    {
        #region Properties

        /// <summary>
        /// Read-only and typed as IMasterWorkflowDataContext, whereas ActiveWorkflow is exposed
        /// only as IWorkflowDataContext.
        /// </summary>
        IMasterWorkflowDataContext CurrentMasterWorkflowDataContext { get; }

        #endregion

        #region Methods

        void SwitchBackToWorkflow(IWorkflowDataContext masterWorflow);

        /// <summary>
        /// Find Workflow from key identifier and newAdditionnalKeys to merge with old additionnal keys.
        /// </summary>
        IWorkflowDataContext FindWorkflowByKey(KeyIdentifier identifier, List<AdditionnalKeyIdentifier> newAdditionnalKeys = null);

        void RegisterAssociatedWorkflowTypes(IWorkflowEntityProxyBase moduleProxy, Guid keyIdentifier);

        /// <summary>
        /// Optional values declared on an interface method are inserted at each call site compiled
        /// against this interface. Calls made through it therefore ignore an implementation's own
        /// defaults, and editing a default here affects only recompiled callers.
        /// </summary>
        void ShowView(ViewportViews viewIdentifier, ViewParameterCollection parameterCollection = null, Guid entityIdentifier = default(Guid));

        void StartManagement(string customAddress = null);

        void StartProfessionalService();

        /// <summary>
        /// message is nullable, so it may be passed as null, while reloadConfiguration has no
        /// default and must be given at every call.
        /// </summary>
        void StartCommunication(PatientDataContract patient, IEnumerable<PrescriptionServiceDataContract> prescriptions, List<MessageItem> messageItems,
            CommunicationMessage? message, bool reloadConfiguration);

        void StartReport();

        void StartRxVigilance();

        void StartPendingTransaction();

        void StartDashboard();

        void StartBalanceOwingTransaction();

        void StartSearchPatientFile(bool sync = false);

        /// <summary>
        /// Returns a bool instead of void, so the caller gets an outcome back from this start.
        /// </summary>
        bool StartSearchPatientFileBeforeInactivateApplication();

        /// <summary>
        /// Takes four identifiers for the target and an autoCompleteMode switch; the workflow data
        /// context comes back through callback rather than as a return value.
        /// </summary>
        void StartManageBalanceOwing(Guid patientUniqueId, Guid prescriptionIdentifier, Guid prescriptionServiceUniqueId, long prescriptionRxNumber, bool autoCompleteMode,
            Action<IWorkflowDataContext> callback);

        void StartAgendaView(ShowAppointmentWindowParamDataContract showAppointmentWindowParam);

        void StartPatientGroups();

        void StartPatientGroupConsultation(ConsultationGroupFileParameter groupFileParameter);

        void StartConsultationPatientFile(ConsultationPatientFileParameter patientFileParameter);

        void StartCreationPatientFile(CreationPatientFileParameter patientFileParameter);

        void StartTorsaTroRequests();

        IEnumerable<IWorkflowDataContext> GetWorkOrderResponsibleRelatedWorkflows();

        /// <summary>
        /// Reports through two callbacks, one receiving a workflow data context plus a bool and one
        /// receiving a string; CancelManageDashboardTile and SaveManageDashboardTile each take an
        /// IWorkflowDataContext, the type the first callback delivers.
        /// </summary>
        void StartManageDashboardTile(Guid responsibleUniqueId, Action<IWorkflowDataContext, bool> callback, Action<string> updateLockedWarningTextActionCallback);

        void CancelManageDashboardTile(IWorkflowDataContext workflowDataContext, StartConsultationPatientFileDataContract startConsultationPatientFile = null);

        void SaveManageDashboardTile(IWorkflowDataContext workflowDataContext);

        void StartPreAuthorizedRefillsPatientView();

        void StartPreAuthorizedRefillsEPListView();

        void StartPreAuthorizedRefillListView();

        void StartPreAuthorizedRefillsWorkflow(WorkflowPreAuthorizedRefillsDataContract preAuthorizedRefills);

        void StartAutomaticDispensersTransactions();

        void StartPrintEmptyMedicationAdministrationRecord(PrintingMedicationAdministrationRecordParamDataContract printMedicationAdministrationRecordDataContract, bool doPrint, bool doPreview);

        void StartPatientMessages();

        void StartLabTests(int? labTestTabIndex);

        void StartCarePlanNote();

        void StartCompliancePack();

        /// <summary>
        /// Overload of StartConsultationPatientFile that also takes the patient id and optional
        /// prescription-creation options; createPrescriptionOptions defaults to null.
        /// </summary>
        void StartConsultationPatientFile(Guid patientUniqueId, ConsultationPatientFileParameter patientFileParameter, List<WorkflowCreatePrescriptionOptionDataContract> createPrescriptionOptions = null);

        void StartRefillPrescription(Guid patientUniqueId, List<WorkflowPrescriptionContextDataContract> workflowPrescriptionContexts);

        void StartUpdateDirectPatient(Guid patientUniqueId, PatientAdditionalParametersDataContract patientAdditionalParameters);

        void StartVaccination(int? vaccinationTabIndex);

        void UserDisconnect(bool isOpen);

        void ChangeUserPassword();

        /// <summary>
        /// The Dsq, provider status and server-started subscriptions each have an unsubscribe
        /// counterpart, as do dashboards and composites. This agenda subscription and
        /// SubscribeProxy have none in this interface.
        /// </summary>
        void SubscribeAgendaAppointmentNotification(Action<AppointmentNotificationDataContract> callback);

        void SubscribeDsq();

        void UnsubscribeDsq();

        void SubscribeProviderStatusUpdates();

        void UnSubscribeProviderStatusUpdates();

        void SubscribeWorkflowServerStarted();

        void UnSubscribeWorkflowServerStarted();

        void UserPreference();

        void Exit();

        void SwitchBackToPatientFile();

        void RestartConsultationPatient(Guid patientUniqueId);

        void CancelCreatePatientFileAndStartConsultationPatientFile(PatientDataContract patient, TransferFromOtherPharmacyDataContract transferFromOtherPharmacy = null);

        /// <summary>
        /// Returns a bool outcome for that patient, unlike the void Start methods.
        /// </summary>
        bool CancelConsultationPatient(Guid patientUniqueId);

        void StartTransactionGroupConsultation(ConsultationTransactionGroupParameter transactionGroupParameter);

        void StartReprescribeAcceptedERar(StartPrescribeAcceptedERarPrescription acceptedERarPrescription);

        bool IsPatientEnable(IWorkflowDataContext workFlowDataContext);

        bool IsPrescriptionReadOnly(Guid prescriptionIdentifier, Guid prescriptionServiceUniqueId, IWorkflowDataContext workflowDataContext);

        IEnumerable<KeyIdentifier> RetrieveAllSlaveKeys(List<WorkflowType> excludedWorkflowTypes);

        bool IsPrescribeErarStarted(Guid erarPrescriptionUniqueId);

        bool IsConsultTransactionGroupExistInWorkflowList(WorkflowType subWorkflowType, TransactionCategory transactionCategory);

        bool IsPrintingExistInWorkflowList(Guid masterWorkflowUniqueId);

        void SetActiveWorkflow(IWorkflowDataContext workflowDataContext, bool ignoreViewSwitching = false);

        /// <summary>
        /// The two GetMasterWorkflowDataContext overloads differ in return type: this one gives
        /// IMasterWorkflowDataContext, while the Guid overload gives only IWorkflowDataContext, so
        /// callers of the Guid form need a cast to reach master-only members.
        /// </summary>
        IMasterWorkflowDataContext GetMasterWorkflowDataContext(IWorkflowDataContext workflowDataContext);

        IWorkflowDataContext GetMasterWorkflowDataContext(Guid instanceId);

        void ActivateConsultationContext(Guid uniqueId, WorkflowType workflowType);

        void DeactivateConsultationContext(Guid uniqueId, WorkflowType workflowType);

        /// <summary>
        /// The provider passed in carries its own Subscribed flag and SubscriptionType mask;
        /// UnsubscribeDashboard takes a provider of the same interface.
        /// </summary>
        void SubscribeDashboard(IDashboardEventProvider dashboardEventProvider);

        void UnsubscribeDashboard(IDashboardEventProvider dashboardEventProvider);

        void ManageBatchNotifications(List<WorkflowManageNotificationRequest> manageNotificationRequests);

        void SubscribeComposite(IComposite composite);

        void UnsubscribeComposite(IComposite composite);

        bool AllowSelection(IWorkflowDataContext workflowDataContext);

        IEnumerable<IWorkflowDataContext> RetrieveAllActiveSlaveWorkflowsForPatient(Guid patientUniqueId);

        /// <summary>
        /// Overloaded to take either one workflow type or a list of them.
        /// </summary>
        IEnumerable<IWorkflowDataContext> RetrieveAllActiveMasterWorkflows(WorkflowType workflowType);

        IEnumerable<IWorkflowDataContext> RetrieveAllActiveMasterWorkflows(List<WorkflowType> workflowTypes);

        IEnumerable<IWorkflowDataContext> RetrieveAllSlaveWorkflows(Guid masterInstanceId);

        void StartPrintErarDetail(PrintingRefillElectronicAuthorizationParamDataContract startPrintErarDetailDataContract);

        void StartPrintTorsaTroDeliveryLabel(TorsaTroNewRequestPatientDataContract patientDataContract, TorsaTroNewRequestRefillDataContract requestDataContract);
        void RefreshWorkflowItems();

        void ResetWorkflowContext();

        /// <summary>
        /// Despite the Is prefix, this and IsCreateCarePlanExist return the matching
        /// IWorkflowDataContext rather than a bool; IsUpdatePatientWorkflowExists is a bool form
        /// taking the same master id.
        /// </summary>
        IWorkflowDataContext IsUpdatePatientFileExist(Guid masterWorkflowUniqueId);

        IWorkflowDataContext IsCreateCarePlanExist(Guid masterWorkflowUniqueId);

        /// <summary>
        /// A plain Action event, so handlers receive no arguments.
        /// </summary>
        event Action OnExit;

        /// <summary>
        /// Notifications are added one at a time but removed as a list.
        /// </summary>
        void DoWorkflowAddClientNotification(WorkflowNotification notification);

        void SelectWorkflow(IWorkflowDataContext workflowItem);

        void DoWorkflowRemoveNotifications(List<WorkflowNotificationRemoved> notificationsRemoved);

        bool IsGroupBatchWorkflowStarted(Guid consultPatientGroupInstanceId);

        void UpdateMilestone(MilestoneUpdateArgument milestoneUpdateArgument);

        void FlushContext();

        void ResetOwnerObserver();

        void ReleaseOwnerObserver(Guid userUniqueId);

        void ReleaseObserver(Guid userUniqueId);

        void KickUser(Guid userUniqueId);

        /// <summary>
        /// callback is required; cancelCallback defaults to null and async to false.
        /// </summary>
        void ShowAuthenticationView(DisCredentialContextParamDataContract credentialContext, Action callback, Action cancelCallback = null, bool async = false);

        void ShowUserPreferences();

        IApplicationContext GetApplicationContext();

        IWorkflowDataContext ActiveWorkflow { get; }

        /// <summary>
        /// Neither async nor the fallback parameter has a default, unlike ignoreViewSwitching on
        /// SetActiveWorkflow and SetViewActiveWorkflow, so every caller must state both.
        /// </summary>
        void SetActiveWorkflowContext(ActiveWorkflowParameters activeWorkflowParameters, bool async,
            WorkflowDataContextFallbackParameter workflowDataContextFallbackParameter);

        void RunScheduledPrefetchRxSummaryAction(Guid targetPatientUniqueId);

        void ImportRxFromLinkedPharmacies(TransferFromOtherPharmacyDataContract transferInfo);

        void SubscribeProxy(IWorkflowEntityProxyBase proxy);

        void SetViewActiveWorkflow(IWorkflowDataContext workflowDataContext, bool ignoreViewSwitching = false);

        bool IsUpdatePatientWorkflowExists(Guid masterWorkflowUniqueId);

        IWorkflowDataContext GetSendToDispenserWorkflow();

        void ForceWorkflowDeleteOnKill(Guid masterInstanceId, Guid instanceId);

        /// <summary>
        /// Generic in the request type, which C# infers from the argument, so any request can be
        /// published with a channel string.
        /// </summary>
        void WorkflowClientProxyPublish<TType>(string channel, TType request);

        void StartTaskItems();
        /// <summary>
        /// Getter-only, so consumers reach the controller's own event objects but cannot replace
        /// them.
        /// </summary>
        IMultiThreadEvent<List<IWorkflowDataContext>> OnWorkflowItemCollectionUpdated { get; }
        IMultiThreadEvent<WorkflowDeleteEventArgs> OnWorkflowDeleted { get; }

        void StartWorkOrders();
        /// <summary>
        /// Takes several patient ids and returns a List, while
        /// GetWorkOrderResponsibleRelatedWorkflows takes none and returns an IEnumerable.
        /// </summary>
        List<IWorkflowDataContext> GetWorkOrderValidationRelatedWorkflows(IEnumerable<Guid> patientUniqueIds);

        #endregion
    }
}
