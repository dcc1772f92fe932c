/*
 * Runs the read-only patient consultation workflow and passes its DIS-related requests and prompts
 * on to listeners. A consultation starts in one of two ways. ConsultPatientAsync goes through
 * StartConsultation with an optional callback, error callback and a local carrying a patient that
 * is already loaded. ConsultPatient calls CreateWorkflow with parameters only.
 * InitializeManageWorkflow also builds the tenant-specific receive command kept in
 * _consultRequestCommand, which SubscribeToRequest and UnsubscribeToRequest read, so it has to run
 * before either of them. InitializeCore registers response, data and message requests, and
 * BuildLocalContext stores the patient local as request data.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Linq;
using Infrastructure.Client.Security;
using Infrastructure.Common.Notification;
using Infrastructure.DataContract.Workflow;
using Infrastructure.Workflow.Client.Command;
using ReceiveWorkflowCommand = Infrastructure.Workflow.Client.Command.ReceiveWorkflowCommand;
using Infrastructure.Workflow.Client.Enum;
using Infrastructure.Workflow.Client.Interface;
using Infrastructure.Workflow.Client.Interface.Patient;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.Prescription;
using Pharmacy.DataContract.Workflow;
using Pharmacy.DataContract.Workflow.Definition.Patient;

#endregion

namespace Infrastructure.Workflow.Client.Proxy.Patient
{
    /// <summary>
    /// ConsultPatientWorkflowProxy Definition
    /// </summary>
    public class ConsultPatientWorkflowProxy : ConsultationWorkflowProxy, IConsultPatientWorkflowProxy
    {
        /// <summary>
        /// This is null until InitializeManageWorkflow runs. Subscribe and Unsubscribe pass its
        /// current value to ClientProxy.
        /// </summary>
        private ReceiveWorkflowCommand _consultRequestCommand;
        
        public ConsultPatientWorkflowProxy(Func<IUserContextManager> userContextManagerFactory, Func<IWorkflowClientProxy> clientProxyFactory, Func<IWorkflowDataContextProvider> workflowDataContextProviderFactory)
            : base(userContextManagerFactory, clientProxyFactory, workflowDataContextProviderFactory)
        {
        }

        #region Override Methods

        /// <summary>
        /// Initializes manage workflow
        /// </summary>
        /// <param name="workflowType">Out the workflow type</param>
        /// <param name="viewState">Out the view state</param>
        public override void InitializeManageWorkflow(out WorkflowType workflowType, out ViewState viewState)
        {
            workflowType = WorkflowType.ConsultPatient;
            viewState = ViewState.Read;

            // The tenant id is read from the current user context at this call, so the command
            // stays tied to that tenant until this method runs again. The name given is the same
            // as the local's name in ConsultPatientAsync.
            _consultRequestCommand = CreateReceiveRequestDataCommand(UserContextManager.Current.TenantId, "ConsultPatientRetrieveStash");
        }

        /// <summary>
        /// This method Subscribes to request for specific tenant
        /// </summary>
        public void SubscribeToRequest(IWorkflowDataContext workflowDataContext)
        {
            // The handler first stores the received DefaultValue under the command's request name,
            // on the data context it is handed. Then it raises the initialize event with the whole
            // request contract.
            ClientProxy.Subscribe<WorkflowRequestDataContract>(_consultRequestCommand, workflowDataContext,
                                                    (requestDataContract, getDataContext) =>
                                                    {
                                                        getDataContext.TryAddRequestData(_consultRequestCommand.RequestName,
                                                            requestDataContract.DefaultValue);
                                                        RaiseOnInitializeRequestData(
                                                            new InitializeRequestDataEventArgs(
                                                                _consultRequestCommand.RequestName, requestDataContract,
                                                                getDataContext));
                                                    });
        }

        /// <summary>
        /// This method Unsubscribes to request for specific tenant
        /// </summary>
        public void UnsubscribeToRequest(IWorkflowDataContext workflowDataContext)
        {
            // This passes the field's current value, which each call to InitializeManageWorkflow
            // replaces with a new command.
            ClientProxy.Unsubscribe(_consultRequestCommand, workflowDataContext);
        }
        #endregion

        /// <summary>
        /// Start Consult Patient Async
        /// </summary>
        /// <param name="patientUniqueId"></param>
        /// <param name="patientDataContract"></param>
        /// <param name="callback"></param>
        /// <param name="instantiatedFromAddPatient"></param>
        /// <param name="isPatientNotFoundOnDis">Indicates if consulted patient is not found on DIS</param>
        /// <param name="transferFromOtherPharmacy">Contains data to be used to create transferred patient prescription</param>
        /// <param name="exceptionCallback"></param>
        /// <param name="isSpyingMode"></param>
        /// <param name="consultPatientAdditionalParameters">Contains additional user data(single or multi try fill ) to pass to Consultation</param>
        /// <returns></returns>
        public IWorkflowDataContext ConsultPatientAsync(Guid patientUniqueId,
                                                        PatientDataContract patientDataContract,
                                                        Action<IWorkflowDataContext> callback,
                                                        bool instantiatedFromAddPatient = false,
                                                        bool isPatientNotFoundOnDis = false,
                                                        TransferFromOtherPharmacyDataContract transferFromOtherPharmacy = null,
                                                        Action<Exception, IWorkflowDataContext> exceptionCallback = null,
                                                        bool isSpyingMode = false,
                                                        ConsultPatientAdditionalParametersDataContract consultPatientAdditionalParameters = null)
        {
            var workflowType = WorkflowType.ConsultPatient;
            var parameters = ConsultPatientWorkflowDefinition.GetParameters(patientUniqueId, instantiatedFromAddPatient, isPatientNotFoundOnDis, transferFromOtherPharmacy, isSpyingMode, consultPatientAdditionalParameters);
            // The local is built only when a patient contract is given. With null, locals stays
            // null, and BuildLocalContext returns at once for a null list.
            var locals = (patientDataContract != null)
                ? new List<WorkflowParameter>
                {new WorkflowParameter
                    {
                        // This is the same name that BuildLocalContext looks for and that
                        // InitializeManageWorkflow gives the receive command.
                        Name = "ConsultPatientRetrieveStash",
                        Value = new WorkingWorkflowDataContract<PatientDataContract>(patientDataContract)
                    }}
                : null;

            // patientUniqueId is passed again after the callback, next to the error callback. The
            // returned data context goes straight back to the caller.
            var dataContext = StartConsultation(
                workflowType,
                null,
                parameters,
                locals,
                callback,
                patientUniqueId,
                exceptionCallback);
            return dataContext;
        }

        /// <summary>
        /// ConsultPatient
        /// </summary>
        /// <param name="patientUniqueId"></param>
        /// <param name="instantiatedFromAddPatient"></param>
        /// <param name="isPatientNotFoundOnDis">Indicates if consulted patient is not found on DIS</param>
        /// <param name="transferFromOtherPharmacy">Contains data to be used to create transferred patient prescription</param>
        /// <param name="isSpyingMode"></param>
        /// <returns></returns>
        public IWorkflowDataContext ConsultPatient(Guid patientUniqueId, bool instantiatedFromAddPatient = false, bool isPatientNotFoundOnDis = false, TransferFromOtherPharmacyDataContract transferFromOtherPharmacy = null, bool isSpyingMode = false)
        {
            // Unlike ConsultPatientAsync, this passes null additional parameters and no locals or
            // callbacks, and it goes through CreateWorkflow instead of StartConsultation.
            return CreateWorkflow(WorkflowType.ConsultPatient, null, ConsultPatientWorkflowDefinition.GetParameters(patientUniqueId, instantiatedFromAddPatient, isPatientNotFoundOnDis, transferFromOtherPharmacy, isSpyingMode, null));
        }

        /// <summary>
        /// Cancel Consult Patient
        /// </summary>
        /// <param name="instanceId"></param>
        public void CancelConsultPatient(Guid instanceId)
        {
            CancelWorkflow(instanceId);
        }

        /// <summary>
        /// Initialize Core
        /// </summary>
        public override void InitializeCore()
        {
            // Response requests are registered by name only; this class gives them no handler.
            AddResponseRequest("GetDisCertificateCredentialForPrescriptionDetailsRequest");
            AddResponseRequest("GetDisCertificateCredentialForContinuePrescriptionSummaryRequest");
            AddResponseRequest("GetDisCertificateCredentialForContinueProfileSummaryRequest");
            AddResponseRequest("GetDisCertificateCredentialForPatientMedicationSummaryRequest");
            AddResponseRequest("GetDisCertificateCredentialForMedicationPrescriptionFillSummaryRequest");
            AddResponseRequest("GetDisCertificateCredentialForMedicationDispenseDetailRequest");
            AddResponseRequest("GetDisCertificateCredentialForContinueMedicationPrescriptionFillSummaryRequest");
            AddResponseRequest("Patient.WorkflowMessage.AskConsentRequest");

            // Each data request gets a handler that raises the initialize event under its
            // registered name and then a refresh. PublishPatientSearchDisParametersRequest is
            // handled by RequestPatientSearchDisResult.
            AddRequest("PublishPatientSearchDisAddResultRequest", PublishPatientSearchDisAddResultRequest);
            AddRequest("PublishPatientSearchDisResultRequest", PublishPatientSearchDisResultRequest);
            AddRequest("ConsultPatient.DisConsentRequest", DisConsentRequest);
            AddRequest("PublishPatientSearchDisParametersRequest", RequestPatientSearchDisResult);

            // Message requests are registered by name only, with no handler here.
            AddMessageRequest("AddPatientPromptPatientRecordType");
            AddMessageRequest("ConsultPatientPromptForPatientValidation");
            AddMessageRequest("ConsultPatientPromptForPatientLinkConfirmation");
            AddMessageRequest("ConsultPatientPromptForNoDisSync");
            AddMessageRequest("ConsultPatientHasPendingTransactions");
            AddMessageRequest("ConsultPatientDisProfileRefresh");

            AddMessageRequest("Patient.WorkflowMessage.TorsaTroReadyToPickupRequest");

            // Completion, workflow event and broadcast event handling are added after all named
            // requests, and the base setup runs last.
            AddCompletedRequest();
            AddWorkflowEventHandler();
            AddBroadcastedEventHandler();

            base.InitializeCore();
        }

        protected override void BuildLocalContext(IWorkflowDataContext workflowDataContext, List<WorkflowParameter> parameters = null, List<WorkflowParameter> locals = null)
        {
            if (locals == null) return;

            // SingleOrDefault throws InvalidOperationException if two locals share this name.
            // Parameters are never read in this override.
            var consultPatientRetrieveStash = locals.SingleOrDefault(p => p.Name == "ConsultPatientRetrieveStash");
            if (consultPatientRetrieveStash != null)
            {
                // The local's own name is reused as the request data key, so the patient is stored
                // under ConsultPatientRetrieveStash.
                workflowDataContext.TryAddRequestData(consultPatientRetrieveStash.Name, consultPatientRetrieveStash.Value);
            }
        }

        protected override void OnWorkflowComplete(WorkflowInstanceDataContract<IDictionary<string, object>> workflowInstanceDataContract, IWorkflowDataContext workflowDataContext)
        {
            RaiseOnRefreshState(workflowDataContext);
        }

        #region Request Methods

        /// <summary>
        /// The four handlers below differ only in the request name they report. Each raises the
        /// initialize event before the refresh.
        /// </summary>
        private void PublishPatientSearchDisAddResultRequest(WorkflowRequestDataContract requestDataContract, IWorkflowDataContext workflowDataContext)
        {
            RaiseOnInitializeRequestData(new InitializeRequestDataEventArgs("PublishPatientSearchDisAddResultRequest",
                requestDataContract, workflowDataContext));
            RaiseOnRefreshState(workflowDataContext);
        }

        private void PublishPatientSearchDisResultRequest(WorkflowRequestDataContract requestDataContract, IWorkflowDataContext workflowDataContext)
        {
            RaiseOnInitializeRequestData(new InitializeRequestDataEventArgs("PublishPatientSearchDisResultRequest",
                requestDataContract, workflowDataContext));
            RaiseOnRefreshState(workflowDataContext);
        }

        private void DisConsentRequest(WorkflowRequestDataContract requestDataContract, IWorkflowDataContext workflowDataContext)
        {
            RaiseOnInitializeRequestData(new InitializeRequestDataEventArgs("ConsultPatient.DisConsentRequest",
                requestDataContract, workflowDataContext));
            RaiseOnRefreshState(workflowDataContext);
        }

        private void RequestPatientSearchDisResult(WorkflowRequestDataContract dataContract, IWorkflowDataContext workflowDataContext)
        {
            RaiseOnInitializeRequestData(new InitializeRequestDataEventArgs("PublishPatientSearchDisParametersRequest",
                dataContract, workflowDataContext));
            RaiseOnRefreshState(workflowDataContext);
        }

        #endregion

        /// <summary>
        /// Handles required actions needed after workflow has failed.
        /// </summary>
        /// <param name="workflowDataContext"></param>
        protected override void DoWorkflowCreationFailed(IWorkflowDataContext workflowDataContext)
        {
            // On a null context nothing is raised. Otherwise the state is set to WaitingFailed
            // first, so the refresh that follows carries the failed state.
            if (workflowDataContext != null)
            {
                workflowDataContext.RefreshState(WorkflowState.WaitingFailed);
                RaiseOnRefreshState(workflowDataContext);
            }
        }
    }
}
