/*
 * Drives the client side of the prescription-service deletion workflow. InitializeCore adds one
 * data request, routed to PrintingQueueRequest, and a long set of message requests, then hands
 * over to the base initializer. InitializeManageWorkflow pairs the DeletePrescriptionService
 * workflow type with the ReadUpdate view state. When the workflow finishes, OnWorkflowComplete
 * refreshes state and forwards the deleted service taken from the instance output.
 * BatchDeleteService starts a separate BatchDeleteService workflow for many services at once. The
 * save, cancel, Dur and price-code members return fixed values or do nothing beyond a state
 * refresh.
 */
namespace Pharmacy.Presentation.Module.Prescription.Proxy
{
    using Infrastructure.Client.Security;
    using Infrastructure.DataContract.Workflow;
    using Infrastructure.DataContract.Workflow.Notification;
    using Infrastructure.Workflow.Client;
    using Infrastructure.Workflow.Client.Enum;
    using Infrastructure.Workflow.Client.Interface;
    using Pharmacy.DataContract.Prescription;
    using Pharmacy.DataContract.Workflow;
    using Pharmacy.Presentation.Module.Prescription.Interface;
    using System;
    using System.Collections.Generic;

    /// <summary>
    /// Derives from ClaimingWorkflowProxyBase, while the transfer and update proxies in this folder
    /// derive from WorkflowSlaveEntityProxyBase. All four constructor factories go to the base
    /// unchanged.
    /// </summary>
    public class DeletePrescriptionServiceWorkflowProxy : ClaimingWorkflowProxyBase, IDeletePrescriptionServiceWorkflowProxy
    {
        #region ctor/init

        public DeletePrescriptionServiceWorkflowProxy(
            Func<IUserContextManager> userContextManagerFactory,
            Func<IWorkflowClientProxy> clientProxyFactory,
            Func<IWorkflowSlaveEventProvider> workflowSlaveEventProviderFactory,
            Func<IWorkflowDataContextProvider> workflowDataContextProviderFactory)
            : base(userContextManagerFactory, clientProxyFactory,
            workflowSlaveEventProviderFactory, workflowDataContextProviderFactory) { }
        

        public override void InitializeCore()
        {
            // PrintingQueueRequest puts this same request name into its event args, so a
            // subscriber can match the event back to this request. The two strings must stay
            // identical.
            this.AddRequest("Prescription.Print.PrintingQueueDataContract", PrintingQueueRequest);
            // Each message request is added by name only, and no handler of this class is tied to
            // it. The names are passed on exactly as written.
            this.AddMessageRequest("Prescription.UpdatePrescription.WorkflowMessage.DispenseReversalReason");
            this.AddMessageRequest("DeletePrescriptionPromptRetractAbort");
            this.AddMessageRequest("Prescription.TorsaTro.WorkflowMessage.DeclineComment");
            this.AddMessageRequest("Prescription.WorkflowMessage.ConfirmPrescriptionServiceDeletionRequest");
            this.AddMessageRequest("Prescription.CreatePrescription.WorkflowMessage.MustManageCphaCodeEuRequest");
            this.AddMessageRequest("Prescription.CreatePrescription.WorkflowMessage.MustManageAccomodationRequest");
            this.AddMessageRequest("Prescription.CreatePrescription.WorkflowMessage.MustManageEarlyRefillRequest");
            this.AddMessageRequest("Prescription.CreatePrescription.WorkflowMessage.MustManageSameDayRefillRequest");
            this.AddMessageRequest("Prescription.CreatePrescription.WorkflowMessage.ManageEmergencyTransportCodes");
            this.AddMessageRequest("Prescription.CreatePrescription.WorkflowMessage.AskForCodeOorNRequestRequest");
            this.AddMessageRequest("Prescription.CreatePrescription.WorkflowMessage.RamqAskForCodeOorNRequestRequest");
            this.AddMessageRequest("Prescription.CreatePrescription.WorkflowMessage.RamqAskForCodeOor6RequestRequest");
            this.AddMessageRequest("Prescription.CreatePrescription.WorkflowMessage.RamqAskForCodeOorNor6RequestRequest");
            this.AddMessageRequest("Prescription.CreatePrescription.WorkflowMessage.RamqAskForCodePorNRequestRequest");
            this.AddMessageRequest("Prescription.CreatePrescription.WorkflowMessage.RamqAskForCodePorOor6RequestRequest");
            this.AddMessageRequest("Prescription.CreatePrescription.WorkflowMessage.MustManageSyringeRequest");
            this.AddMessageRequest("Prescription.CreatePrescription.WorkflowMessage.MustManageVaccinationRequest");
            this.AddMessageRequest("Prescription.CreatePrescription.WorkflowMessage.MustManageCovid19Request");
            this.AddMessageRequest("Prescription.CreatePrescription.WorkflowMessage.MustManageEmergencyDrugAdministrationRequest");
            this.AddMessageRequest("Prescription.CreatePrescription.WorkflowMessage.ManageNaloxoneTrainingCodes");
            this.AddMessageRequest("Prescription.WorkflowMessage.RefundPaymentConfirmationRequest");
            this.AddMessageRequest("Prescription.WorkflowMessage.NewPaymentAttemptQuestionRequest");
            this.AddMessageRequest("Prescription.WorkflowMessage.RefundPaymentAccessDeniedNotificationRequest");
            this.AddMessageRequest("Prescription.CreatePrescription.WorkflowMessage.ManageAntiviralsCriteria");
            this.AddMessageRequest("Prescription.WorkflowMessage.NotifyOnRxBecomesDeferred");
            // This completion request is the WithContext form. The update proxy uses
            // AddCompletedRequest instead.
            this.AddCompletedWithContextRequest();

            // The base initializer runs only after every request above has been added.
            base.InitializeCore();
        }

        /// <summary>
        /// Hands back the workflow type and view state through out parameters. ReadUpdate here
        /// differs from the Update view state that the transfer proxy reports.
        /// </summary>
        public override void InitializeManageWorkflow(out WorkflowType workflowType, out ViewState viewState)
        {
            workflowType = WorkflowType.DeletePrescriptionService;
            viewState = ViewState.ReadUpdate;
        }

        /// <summary>
        /// State is refreshed before the completion event is raised. The third argument to
        /// CompleteWorkflowEventArgs is passed as true, as in the other proxies.
        /// </summary>
        protected override void OnWorkflowComplete(WorkflowInstanceDataContract<IDictionary<string, object>> workflowInstanceDataContract, IWorkflowDataContext workflowDataContext)
        {
            // Raise RefreshStateEvent.
            this.RaiseOnRefreshState(workflowDataContext);

            // Retrieve the deleted prescription service from the workflow instance's output parameter.
            object deletedPrescriptionService = null;
            // Checks both the contract and its Data dictionary. If either is null, or the key is
            // missing (TryGetValue then leaves the value null), the completion event carries a
            // null DefaultValue.
            if (workflowInstanceDataContract != null && workflowInstanceDataContract.Data != null)
            {
                workflowInstanceDataContract.Data.TryGetValue("DeletedPrescriptionService", out deletedPrescriptionService);
            }

            // Raise CompleteWorkflowEvent.
            this.RaiseOnComplete(new CompleteWorkflowEventArgs(new WorkflowRequestDataContract { DefaultValue = deletedPrescriptionService }, workflowDataContext, true));
        }

        /// <summary>
        /// The transfer batch builds one parameter list per item, but here the whole services list
        /// travels as the value of a single DeletePrescriptionServices parameter. The batch uses
        /// the BatchDeleteService workflow type, not DeletePrescriptionService. An empty list is
        /// passed on as is.
        /// </summary>
        public void BatchDeleteService(WorkflowMasterIdentifier workflowMasterIdentifier, List<DeletePrescriptionServiceDataContract> services)
        {
            var workflowParams = new List<WorkflowParameter> { new WorkflowParameter { Name = "DeletePrescriptionServices", Value = services } };
            this.CreateBatchWorkflow(WorkflowType.BatchDeleteService,
                workflowMasterIdentifier,
                false,
                workflowParams);
        }

        /// <summary>
        /// Always false, so this member never allows cancelling for this workflow.
        /// </summary>
        public bool CanCancelPrescription(IWorkflowDataContext workflowDataContext)
        {
            return false;
        }

        public void NmsSendWithDu(IWorkflowDataContext workflowDataContext)
        {

        }

        public void AddDurResults(IWorkflowDataContext workflowDataContext)
        {

        }

        /// <summary>
        /// Handles the printing queue request. Unlike the request handlers of the other proxies, it
        /// also receives a WorkflowNotification and passes it into the event args, and it raises no
        /// state refresh.
        /// </summary>
        private void PrintingQueueRequest(WorkflowRequestDataContract requestDataContract, IWorkflowDataContext workflowDataContext, WorkflowNotification workflowNotification)
        {
            this.RaiseOnInitializeRequestData(new InitializeRequestDataEventArgs("Prescription.Print.PrintingQueueDataContract", requestDataContract, workflowDataContext, workflowNotification));
        }

        /// <summary>
        /// Always false. SavePrescription below still refreshes state when it is called.
        /// </summary>
        public bool CanSavePrescription(IWorkflowDataContext workflowDataContext)
        {
            return false;
        }

        /// <summary>
        /// Stores no request data. The transfer and update proxies call SetData with their request
        /// name before they refresh.
        /// </summary>
        public void SavePrescription(IWorkflowDataContext workflowDataContext)
        {
            // Raise RefreshStateEvent.
            this.RaiseOnRefreshState(workflowDataContext);
        }

        public void CancelSavePrescription(IWorkflowDataContext workflowDataContext)
        {

        }

        /// <summary>
        /// Returns an empty string instead of a request name. The only data request added in
        /// InitializeCore is the printing queue one.
        /// </summary>
        public string GetPrescriptionServiceDataContractRequest(IWorkflowDataContext workflowDataContext = null)
        {
            return string.Empty;
        }

        #region Dur

        /// <summary>
        /// Returns null, while the price-code request methods below return an empty string. A
        /// caller checking for "no request" has to allow for both values.
        /// </summary>
        public string CheckDurRequest()
        {
            return null; // Delete does not have dur check.
        }
        public void CheckDur(IWorkflowDataContext workflowDataContext, PrescriptionServiceDataContract prescriptionServiceDataContract) { }

        #endregion

        #region PriceCode

        public string EvaluatePriceCodeRequest() { return string.Empty; }

        public void EvaluatePriceCode(IWorkflowDataContext workflowDataContext) { }

        public void PutPriceCode(IWorkflowDataContext workflowDataContext) { }
        public string PutPriceCodeRequest() { return string.Empty; }

        #endregion

        #endregion
    }
}
