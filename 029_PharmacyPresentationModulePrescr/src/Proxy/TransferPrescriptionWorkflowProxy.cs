/*
 * Runs the transfer-out workflow for prescriptions on the client. TransferOut starts one workflow
 * and returns its data context. BatchTransfer starts a batch with one parameter list per
 * prescription, and both send the same four parameters. RequestTransferDataContract raises
 * incoming transfer data to listeners. CanSavePrescription uses the request count, the submitted
 * flag and the view state to decide whether that data may be saved, and SavePrescription and
 * CancelSavePrescription then act on the data context. WorkflowDataContextCreated marks automatic
 * transfers so the context starts in LoadPrescription, and OnWorkflowComplete forwards the updated
 * prescription service from the workflow output.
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
    using System.Linq;

    public class TransferPrescriptionWorkflowProxy : WorkflowSlaveEntityProxyBase, ITransferPrescriptionWorkflowProxy
    {
        #region ctor/init

        public TransferPrescriptionWorkflowProxy(Func<IUserContextManager> userContextManagerFactory, Func<IWorkflowClientProxy> clientProxyFactory, Func<IWorkflowSlaveEventProvider> workflowSlaveEventProviderFactory, Func<IWorkflowDataContextProvider> workflowDataContextProviderFactory)
            : base(userContextManagerFactory, clientProxyFactory, workflowSlaveEventProviderFactory, workflowDataContextProviderFactory) { }

        public override void InitializeCore()
        {
            // This request name is repeated in the handler, in CanSavePrescription, in
            // SavePrescription and in GetPrescriptionServiceDataContractRequest. All five copies
            // must match, or saving and the save check look up a different key.
            this.AddRequest("Prescription.TransferOutPrescription.PrescriptionServiceWithTransferDataContract", RequestTransferDataContract);
            this.AddMessageRequest("Prescription.TransferOutPrescription.WorkflowMessage.TransferOutValidationErrorMessage");
            this.AddCompletedWithContextRequest();

            base.InitializeCore();
        }

        public override void InitializeManageWorkflow(out WorkflowType workflowType, out ViewState viewState)
        {
            workflowType = WorkflowType.TransferOutPrescription;
            viewState = ViewState.Update;
        }

        /// <summary>
        /// Raises the data event first and the state refresh second. Listeners therefore already
        /// hold the new request data when the refresh reaches them.
        /// </summary>
        private void RequestTransferDataContract(WorkflowRequestDataContract requestTransferDataContract, IWorkflowDataContext workflowDataContext)
        {
            // Raise OnInitializeRequestData event.
            this.RaiseOnInitializeRequestData(new InitializeRequestDataEventArgs("Prescription.TransferOutPrescription.PrescriptionServiceWithTransferDataContract", requestTransferDataContract, workflowDataContext));
            // Raise RefreshStateEvent.
            this.RaiseOnRefreshState(workflowDataContext);
        }

        protected override void OnWorkflowComplete(WorkflowInstanceDataContract<IDictionary<string, object>> workflowInstanceDataContract, IWorkflowDataContext workflowDataContext)
        {
            // Raise RefreshStateEvent.
            this.RaiseOnRefreshState(workflowDataContext);

            // Retrieve the updated prescription from the workflow instance's output parameter.
            object updatedPrescriptionService = null;
            // If the contract, its Data or the UpdatedPrescriptionService key is missing, the
            // value stays null, and the completion event still fires with a null DefaultValue.
            if (workflowInstanceDataContract != null && workflowInstanceDataContract.Data != null)
            {
                workflowInstanceDataContract.Data.TryGetValue("UpdatedPrescriptionService", out updatedPrescriptionService);
            }
            // Raise CompleteWorkflowEvent.
            this.RaiseOnComplete(new CompleteWorkflowEventArgs(new WorkflowRequestDataContract { DefaultValue = updatedPrescriptionService }, workflowDataContext, true));
        }

        /// <summary>
        /// Returns the data context created for the new workflow. Besides the whole context object,
        /// the identifier and the Rx and Tx numbers are sent as separate parameters. The numbers
        /// are formatted with the invariant culture, so for example -42 becomes "-42" whatever the
        /// current culture's sign symbol is.
        /// </summary>
        public IWorkflowDataContext TransferOut(WorkflowMasterIdentifier workflowMasterIdentifier, WorkflowTransferPrescriptionContextDataContract workflowTransferPrescriptionContext)
        {
            return this.CreateWorkflow(WorkflowType.TransferOutPrescription, workflowMasterIdentifier, new List<WorkflowParameter>
            {
                new WorkflowParameter { Name = "TransferPrescriptionContext", Value = workflowTransferPrescriptionContext },
                new WorkflowParameter { Name = "PrescriptionIdentifier", Value = workflowTransferPrescriptionContext.PrescriptionIdentifier },
                new WorkflowParameter { Name = "PrescriptionRxNumber", Value = workflowTransferPrescriptionContext.PrescriptionRxNumber.ToString(CultureInfo.InvariantCulture) },
                new WorkflowParameter { Name = "PrescriptionTxNumber", Value = workflowTransferPrescriptionContext.PrescriptionTxNumber.ToString(CultureInfo.InvariantCulture) }
            });
        }

        public void BatchTransfer(WorkflowMasterIdentifier workflowMasterIdentifier, List<WorkflowTransferPrescriptionContextDataContract> workflowTransferPrescriptionContexts)
        {
            var workflowParams = new List<IEnumerable<WorkflowParameter>>();
            // Builds one four-parameter list per context, the same as in TransferOut. AddRange
            // enumerates the Select at once, so the lists exist before the batch is created. An
            // empty input list gives an empty batch parameter list.
            workflowParams.AddRange(workflowTransferPrescriptionContexts.Select(workflowTransferPrescriptionContext =>
            new List<WorkflowParameter>
            {
                new WorkflowParameter { Name = "TransferPrescriptionContext", Value = workflowTransferPrescriptionContext },
                new WorkflowParameter { Name = "PrescriptionIdentifier", Value = workflowTransferPrescriptionContext.PrescriptionIdentifier },
                new WorkflowParameter { Name = "PrescriptionRxNumber", Value = workflowTransferPrescriptionContext.PrescriptionRxNumber.ToString(CultureInfo.InvariantCulture) },
                new WorkflowParameter { Name = "PrescriptionTxNumber", Value = workflowTransferPrescriptionContext.PrescriptionTxNumber.ToString(CultureInfo.InvariantCulture) }
            }));
            // Uses the same TransferOutPrescription type as a single transfer, unlike the delete
            // proxy, which has a separate batch type. The false flag is passed as in
            // BatchDeleteService.
            this.CreateBatchWorkflow(WorkflowType.TransferOutPrescription,
                workflowMasterIdentifier,
                false,
                workflowParams);
        }

        /// <summary>
        /// Example: the context has workflow type TransferOutPrescription matching
        /// ManageWorkflow.Key, RequestDataCount is 1, and the request data is a
        /// WorkingWorkflowDataContract&lt;PrescriptionServiceDataContract&gt; with IsSubmitted
        /// false. Then the view state is ManageWorkflow.Value and saving is allowed, as long as
        /// that value is neither Idle nor Read.
        /// </summary>
        public bool CanSavePrescription(IWorkflowDataContext workflowDataContext)
        {
            // A null context returns here. This also protects CanCancelPrescription, whose &&
            // stops before it reads CanCancelWorkflow.
            if (workflowDataContext == null) return false;

            // Cannot save if there is no new request data.
            var viewState = this.ManageWorkflow.Key.Equals(workflowDataContext.WorkflowType) ? this.ManageWorkflow.Value : ViewState.Idle;
            object requestData;
            workflowDataContext.TryGetRequestData("Prescription.TransferOutPrescription.PrescriptionServiceWithTransferDataContract", out requestData);
            // Starts as true, so missing request data, or data of another type that the as-cast
            // turns into null, counts as already submitted and blocks saving.
            var isLastRequestDataSubmitted = true;
            var requestDataContract = requestData as WorkingWorkflowDataContract<PrescriptionServiceDataContract>;

            if (requestDataContract != null)
            {
                // IsSubmitted is read through the non-generic WorkingWorkflowDataContract type.
                isLastRequestDataSubmitted = ((WorkingWorkflowDataContract)requestDataContract).IsSubmitted;
            }

            // All four conditions must hold. A context whose workflow type differs from
            // ManageWorkflow.Key was mapped to Idle above, so it always fails here.
            return workflowDataContext.RequestDataCount > 0
                   && (!isLastRequestDataSubmitted)
                   && (viewState != ViewState.Idle)
                   && viewState != ViewState.Read;
        }

        /// <summary>
        /// Cancelling needs everything that saving needs, plus the context's own CanCancelWorkflow
        /// flag.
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

        public void SavePrescription(IWorkflowDataContext workflowDataContext)
        {
            // Passes the same request name used in InitializeCore, and only then refreshes state.
            workflowDataContext.SetData("Prescription.TransferOutPrescription.PrescriptionServiceWithTransferDataContract");
            // Raise RefreshStateEvent.
            this.RaiseOnRefreshState(workflowDataContext);
        }

        public string GetPrescriptionServiceDataContractRequest(IWorkflowDataContext workflowDataContext = null)
        {
            return "Prescription.TransferOutPrescription.PrescriptionServiceWithTransferDataContract";
        }

        #region Dur

        public string CheckDurRequest()
        {
            return null; // Transfer has no dur check.
        }
        public void CheckDur(IWorkflowDataContext workflowDataContext, PrescriptionServiceDataContract prescriptionServiceDataContract) { }

        #endregion

        #region PriceCode

        public string EvaluatePriceCodeRequest() { return string.Empty; }

        public void EvaluatePriceCode(IWorkflowDataContext workflowDataContext) { }

        public string PutPriceCodeRequest() { return string.Empty; }

        public void PutPriceCode(IWorkflowDataContext workflowDataContext) { }

        #endregion

        /// <summary>
        /// State is refreshed only when Cancel reports true, and the refresh is raised with a null
        /// context instead of the cancelled one.
        /// </summary>
        public void CancelSavePrescription(IWorkflowDataContext workflowDataContext)
        {
            if (workflowDataContext.Cancel())
            {
                this.RaiseOnRefreshState(null);
            }
        }

        /// <summary>
        /// If parameters is null or holds no TransferPrescriptionContext entry, StartingContext is
        /// left as it was.
        /// </summary>
        protected override void WorkflowDataContextCreated(IWorkflowDataContext workflowDataContext, IEnumerable<WorkflowParameter> parameters = null, IEnumerable<WorkflowParameter> locals = null)
        {
            if (parameters != null)
            {
                // Takes the first parameter with that name. If its value is not a
                // WorkflowTransferPrescriptionContextDataContract, the result is null, and later
                // entries with the same name are not checked.
                var workflowTransferPrescriptionContext = parameters.Where(p => p.Name == "TransferPrescriptionContext").Select(p => p.Value as WorkflowTransferPrescriptionContextDataContract).FirstOrDefault();
                if (workflowTransferPrescriptionContext != null)
                {
                    // An automatic transfer starts in LoadPrescription. Otherwise StartingContext
                    // is set to null explicitly, which clears any earlier value.
                    workflowDataContext.StartingContext = (workflowTransferPrescriptionContext.IsAutomaticTransfer) ? StartingContext.LoadPrescription : (StartingContext?)null;
                }
            }
    
            // The base is called after StartingContext is set, so the base handling sees the value
            // chosen here.
            base.WorkflowDataContextCreated(workflowDataContext, parameters, locals);
        }

        #endregion
    }
}
