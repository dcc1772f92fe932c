/*
 * Runs the prescription update workflow on the client. Update starts an UpdatePrescription
 * workflow from the prescription identifier and its Rx and Tx numbers.
 * RequestPrescriptionDataContract raises incoming prescription data to listeners.
 * CanSavePrescription decides whether that data may be saved, and SavePrescription and
 * CancelSavePrescription act on it through the data context. On completion OnWorkflowComplete
 * refreshes state and raises the completion event with a null default value, and it reads nothing
 * from the workflow output.
 */
namespace Pharmacy.Presentation.Module.Prescription.Proxy
{
    using Infrastructure.Client.Security;
    using Infrastructure.DataContract.Workflow;
    using Infrastructure.Workflow.Client;
    using Infrastructure.Workflow.Client.Enum;
    using Infrastructure.Workflow.Client.Interface;
    using Pharmacy.DataContract.Prescription;
    using Pharmacy.DataContract.Workflow;
    using Pharmacy.Presentation.Module.Prescription.Interface;
    using System;
    using System.Collections.Generic;
    using System.Globalization;

    public class UpdatePrescriptionWorkflowProxy : WorkflowSlaveEntityProxyBase, IUpdatePrescriptionWorkflowProxy
    {
        #region ctor/init

        public UpdatePrescriptionWorkflowProxy(Func<IUserContextManager> userContextManagerFactory, Func<IWorkflowClientProxy> clientProxyFactory, Func<IWorkflowSlaveEventProvider> workflowSlaveEventProviderFactory, Func<IWorkflowDataContextProvider> workflowDataContextProviderFactory)
            : base(userContextManagerFactory, clientProxyFactory, workflowSlaveEventProviderFactory, workflowDataContextProviderFactory) { }

        public override void InitializeCore()
        {
            // This request name is repeated in the handler, in SavePrescription and in
            // GetPrescriptionServiceDataContractRequest, and all copies must match.
            this.AddRequest("Prescription.UpdatePrescription.PrescriptionDataContract", RequestPrescriptionDataContract);
            this.AddMessageRequest("Prescription.WorkflowMessage.RefundAndReopenWorkOrderConfirmationRequest");
            this.AddMessageRequest("Prescription.WorkflowMessage.NewRefundAndReopenWorkOrderAttemptQuestionRequest");
            // This is the plain completion request, while the delete and transfer proxies use
            // AddCompletedWithContextRequest.
            this.AddCompletedRequest();

            base.InitializeCore();
        }

        public override void InitializeManageWorkflow(out WorkflowType workflowType, out ViewState viewState)
        {
            workflowType = WorkflowType.UpdatePrescription;
            viewState = ViewState.ReadUpdate;
        }

        /// <summary>
        /// Raises the data event before the state refresh, so listeners hold the new data when the
        /// refresh arrives.
        /// </summary>
        private void RequestPrescriptionDataContract(WorkflowRequestDataContract requestPrescriptionDataContract, IWorkflowDataContext workflowDataContext)
        {
            // Raise OnInitializeRequestData event.
            this.RaiseOnInitializeRequestData(new InitializeRequestDataEventArgs("Prescription.UpdatePrescription.PrescriptionDataContract", requestPrescriptionDataContract, workflowDataContext));
            // Raise RefreshStateEvent.
            this.RaiseOnRefreshState(workflowDataContext);
        }

        /// <summary>
        /// Unlike the other two proxies, this does not inspect the instance data. DefaultValue is
        /// always null.
        /// </summary>
        protected override void OnWorkflowComplete(WorkflowInstanceDataContract<IDictionary<string, object>> workflowInstanceDataContract, IWorkflowDataContext workflowDataContext)
        {
            // Raise RefreshStateEvent.
            this.RaiseOnRefreshState(workflowDataContext);
            // Raise CompleteWorkflowEvent.
            this.RaiseOnComplete(new CompleteWorkflowEventArgs(new WorkflowRequestDataContract { DefaultValue = null }, workflowDataContext, true));
        }

        /// <summary>
        /// Unlike TransferOut, this does not return the created data context. The Rx and Tx numbers
        /// are formatted with the invariant culture, so the text sent does not depend on the
        /// current culture.
        /// </summary>
        public void Update(WorkflowMasterIdentifier workflowMasterIdentifier, Guid prescriptionIdentifier, long prescriptionRxNumber, long prescriptionTxNumber)
        {
            this.CreateWorkflow(WorkflowType.UpdatePrescription, workflowMasterIdentifier, new List<WorkflowParameter>
            {
                new WorkflowParameter { Name = "PrescriptionIdentifier", Value = prescriptionIdentifier },
                new WorkflowParameter { Name = "PrescriptionRxNumber", Value = prescriptionRxNumber.ToString(CultureInfo.InvariantCulture) },
                new WorkflowParameter { Name = "PrescriptionTxNumber", Value = prescriptionTxNumber.ToString(CultureInfo.InvariantCulture) }
            });
        }

        /// <summary>
        /// Example: workflow type UpdatePrescription matching ManageWorkflow.Key, a
        /// ManageWorkflow.Value of ReadUpdate and RequestDataCount 2 allow saving. Unlike the
        /// transfer check, there is no submitted-flag test, so data that was already submitted does
        /// not block a save.
        /// </summary>
        public bool CanSavePrescription(IWorkflowDataContext workflowDataContext)
        {
            if (workflowDataContext == null) return false;

            // Cannot save if there is no new request data.
            var viewState = this.ManageWorkflow.Key.Equals(workflowDataContext.WorkflowType) ? this.ManageWorkflow.Value : ViewState.Idle;

            // A workflow type that does not match ManageWorkflow.Key was mapped to Idle, so it is
            // rejected here, as is a zero request count.
            return workflowDataContext.RequestDataCount > 0
                   && (viewState != ViewState.Idle)
                   && viewState != ViewState.Read;
        }

        /// <summary>
        /// Because CanSavePrescription returns false for a null context, the &amp;&amp; never reads
        /// CanCancelWorkflow on null.
        /// </summary>
        public bool CanCancelPrescription(IWorkflowDataContext workflowDataContext)
        {
            return this.CanSavePrescription(workflowDataContext) && workflowDataContext.CanCancelWorkflow;
        }

        public void NmsSendWithDu(IWorkflowDataContext workflowDataContext)
        {

        }

        public void AddDurResults(IWorkflowDataContext workflowDataContext)
        {

        }

        /// <summary>
        /// Sets the data for the update request name, then refreshes state.
        /// </summary>
        public void SavePrescription(IWorkflowDataContext workflowDataContext)
        {
            workflowDataContext.SetData("Prescription.UpdatePrescription.PrescriptionDataContract");
            // Raise RefreshStateEvent.
            this.RaiseOnRefreshState(workflowDataContext);
        }

        /// <summary>
        /// State is refreshed, with a null context, only when Cancel reports true.
        /// </summary>
        public void CancelSavePrescription(IWorkflowDataContext workflowDataContext)
        {
            if (workflowDataContext.Cancel())
            {
                this.RaiseOnRefreshState(null);
            }
        }

        /// <summary>
        /// The optional context argument is ignored, and the same request name is always returned.
        /// </summary>
        public string GetPrescriptionServiceDataContractRequest(IWorkflowDataContext workflowDataContext = null)
        {
            return "Prescription.UpdatePrescription.PrescriptionDataContract";
        }

        #region Dur

        /// <summary>
        /// Returns null, while the price-code request methods return an empty string.
        /// </summary>
        public string CheckDurRequest()
        {
            return null; // Update does not have dur check.
        }
        public void CheckDur(IWorkflowDataContext workflowDataContext, PrescriptionServiceDataContract prescriptionServiceDataContract) { }

        #endregion

        #region PriceCode

        public string EvaluatePriceCodeRequest() { return string.Empty; }

        public void EvaluatePriceCode(IWorkflowDataContext workflowDataContext) { }

        public string PutPriceCodeRequest() { return string.Empty; }

        public void PutPriceCode(IWorkflowDataContext workflowDataContext) { }

        #endregion

        #endregion
    }
}
