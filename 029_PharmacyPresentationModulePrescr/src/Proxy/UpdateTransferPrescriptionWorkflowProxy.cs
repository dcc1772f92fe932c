/*
 * Client-side proxy for the update-transfer-prescription workflow. UpdateTransfer starts the
 * workflow with the transfer context and its prescription numbers. The registered request handler
 * then republishes the prescription service with its transfer data and refreshes state, and
 * completion raises a complete event carrying the updated service. The save and cancel members
 * check and commit data under one literal key. RequestTransferDataContract, CanSavePrescription,
 * SavePrescription and GetPrescriptionServiceDataContractRequest must all share that key, while
 * the DUR and price-code members do no work here.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using Infrastructure.Client.Security;
using Infrastructure.DataContract.Workflow;
using Infrastructure.Workflow.Client;
using Infrastructure.Workflow.Client.Enum;
using Infrastructure.Workflow.Client.Interface;
using Pharmacy.DataContract.Prescription;
using Pharmacy.DataContract.Workflow;
using Pharmacy.Presentation.Module.Prescription.Interface;
using Infrastructure.Workflow.Client.Interface.Prescription;

namespace Pharmacy.Presentation.Module.Prescription.Proxy
{
    public class UpdateTransferPrescriptionWorkflowProxy : WorkflowSlaveEntityProxyBase, IUpdateTransferPrescriptionWorkflowProxy
    {
        #region Constructor

        public UpdateTransferPrescriptionWorkflowProxy(Func<IUserContextManager> userContextManagerFactory, 
            Func<IWorkflowClientProxy> clientProxyFactory, 
            Func<IWorkflowSlaveEventProvider> workflowSlaveEventProviderFactory, 
            Func<IWorkflowDataContextProvider> workflowDataContextProviderFactory) 
            : base(userContextManagerFactory, clientProxyFactory, workflowSlaveEventProviderFactory, workflowDataContextProviderFactory)
        {
        }

        #endregion

        #region Initialize

        public override void InitializeCore()
        {
            // Incoming requests are matched by
            // StandardEvents.PrescriptionServiceWithTransferDataContractKey, but the handler
            // republishes them under the literal key that the save checks read.
            AddRequest(StandardEvents.PrescriptionServiceWithTransferDataContractKey, RequestTransferDataContract);
            AddCompletedRequest();

            // Base initialization runs last, after both registrations.
            base.InitializeCore();
        }

        /// <summary>
        /// Save is neither Idle nor Read, the two states CanSavePrescription rejects.
        /// </summary>
        public override void InitializeManageWorkflow(out WorkflowType workflowType, out ViewState viewState)
        {
            workflowType = WorkflowType.UpdateTransferPrescription;
            viewState = ViewState.Save;
        }

        private void RequestTransferDataContract(WorkflowRequestDataContract requestTransferDataContract, IWorkflowDataContext workflowDataContext)
        {
            // The request data is raised first and the state refresh second.
            RaiseOnInitializeRequestData(new InitializeRequestDataEventArgs("Prescription.TransferOutPrescription.PrescriptionServiceWithTransferDataContract", requestTransferDataContract, workflowDataContext));
            
            RaiseOnRefreshState(workflowDataContext);
        }

        #endregion
        
        #region Workflow Call Back

        /// <summary>
        /// Follows the same completion pattern as the delete proxy but reads
        /// UpdatedPrescriptionService; an absent instance, Data or entry leaves the value null.
        /// </summary>
        protected override void OnWorkflowComplete(WorkflowInstanceDataContract<IDictionary<string, object>> workflowInstanceDataContract, IWorkflowDataContext workflowDataContext)
        {
            RaiseOnRefreshState(workflowDataContext);
            
            object v = null;
            if (workflowInstanceDataContract != null && workflowInstanceDataContract.Data != null)
            {
                workflowInstanceDataContract.Data.TryGetValue("UpdatedPrescriptionService", out v);
            }

            RaiseOnComplete(new CompleteWorkflowEventArgs(new WorkflowRequestDataContract { DefaultValue = v }, workflowDataContext, true));
        }

        #endregion

        #region UpdateTransfer

        /// <summary>
        /// Passes the whole context plus its identifier, Rx number and Tx number as separate
        /// parameters. The numbers are formatted with the invariant culture, so their text does not
        /// depend on the user's locale. The context must be non-null, since its members are read
        /// while the list is built.
        /// </summary>
        public void UpdateTransfer(WorkflowMasterIdentifier workflowMasterIdentifier, WorkflowUpdateTransferPrescriptionContextDataContract workflowUpdateTransferPrescriptionContext)
        {
            CreateWorkflow(WorkflowType.UpdateTransferPrescription, workflowMasterIdentifier, new List<WorkflowParameter>
                                                                                           {
                                                                                               new WorkflowParameter
                                                                                               {
                                                                                                   Name = StandardEvents.UpdateTransferContextKey,
                                                                                                   Value = workflowUpdateTransferPrescriptionContext
                                                                                               },
                                                                                               new WorkflowParameter
                                                                                               {
                                                                                                   Name = StandardEvents.PrescriptionIdentifierKey,
                                                                                                   Value = workflowUpdateTransferPrescriptionContext.PrescriptionIdentifier
                                                                                               },
                                                                                               new WorkflowParameter
                                                                                               {
                                                                                                   Name = StandardEvents.PrescriptionRxNumberKey,
                                                                                                   Value = workflowUpdateTransferPrescriptionContext.PrescriptionRxNumber.ToString(CultureInfo.InvariantCulture)
                                                                                               },
                                                                                               new WorkflowParameter
                                                                                               {
                                                                                                   Name = StandardEvents.PrescriptionTxNumberKey,
                                                                                                   Value = workflowUpdateTransferPrescriptionContext.PrescriptionTxNumber.ToString(CultureInfo.InvariantCulture)
                                                                                               }
                                                                                           });
        }

        #endregion

        #region Save Cancel

        public bool CanSavePrescription(IWorkflowDataContext workflowDataContext)
        {
            // CanCancelPrescription relies on this early false, so it never reads
            // CanCancelWorkflow on a null context.
            if (workflowDataContext == null)
            {
                return false;
            }

            // The managed view state applies only when the context belongs to the managed workflow
            // type; any other type counts as Idle, which fails the final check.
            var viewState = ManageWorkflow.Key.Equals(workflowDataContext.WorkflowType) ? ManageWorkflow.Value : ViewState.Idle;
            object prescriptionServiceDataContractKey;
            // The return value is ignored; a miss leaves the out value null, which fails the check
            // below.
            workflowDataContext.TryGetRequestData("Prescription.TransferOutPrescription.PrescriptionServiceWithTransferDataContract", out prescriptionServiceDataContractKey);
            
            // Needs request data, the transfer contract and a view state other than Idle or Read.
            // For example, a context of the managed type in Save state with the contract present
            // returns true, while the same context with zero request data returns false.
            return workflowDataContext.RequestDataCount > 0 && prescriptionServiceDataContractKey != null && viewState != ViewState.Idle && viewState != ViewState.Read;
        }

        public bool CanCancelPrescription(IWorkflowDataContext workflowDataContext)
        {
            // Short-circuits, so CanCancelWorkflow is read only after the save check passes.
            return CanSavePrescription(workflowDataContext) && workflowDataContext.CanCancelWorkflow;
        }

        /// <summary>
        /// Does nothing in this proxy, and neither does AddDurResults below.
        /// </summary>
        public void NmsSendWithDu(IWorkflowDataContext workflowDataContext)
        {
        }

        public void AddDurResults(IWorkflowDataContext workflowDataContext)
        {
        }

        /// <summary>
        /// Commits the data held under the transfer key and then refreshes state; the context must
        /// be non-null.
        /// </summary>
        public void SavePrescription(IWorkflowDataContext workflowDataContext)
        {
            workflowDataContext.SetData("Prescription.TransferOutPrescription.PrescriptionServiceWithTransferDataContract");
            RaiseOnRefreshState(workflowDataContext);
        }

        public void CancelSavePrescription(IWorkflowDataContext workflowDataContext)
        {
            // State is refreshed only when Cancel reports success; a refused cancel leaves state
            // untouched.
            if (workflowDataContext.Cancel())
            {
                RaiseOnRefreshState(workflowDataContext);
            }
        }

        /// <summary>
        /// Ignores its argument and returns the same transfer key whatever context is passed.
        /// </summary>
        public string GetPrescriptionServiceDataContractRequest(IWorkflowDataContext workflowDataContext = null)
        {
            return "Prescription.TransferOutPrescription.PrescriptionServiceWithTransferDataContract";
        }

        /// <summary>
        /// Returns null, while the price-code request methods below return an empty string, so a
        /// caller testing only for null treats the two differently.
        /// </summary>
        public string CheckDurRequest()
        {
            return null;
        }

        /// <summary>
        /// CheckDur, EvaluatePriceCode and PutPriceCode do nothing here.
        /// </summary>
        public void CheckDur(IWorkflowDataContext workflowDataContext, PrescriptionServiceDataContract prescriptionServiceDataContract)
        {
        }

        public string EvaluatePriceCodeRequest()
        {
            return string.Empty;
        }

        public void EvaluatePriceCode(IWorkflowDataContext workflowDataContext)
        {
        }

        public string PutPriceCodeRequest()
        {
            return string.Empty;
        }

        public void PutPriceCode(IWorkflowDataContext workflowDataContext)
        {
        }

        #endregion
    }
}
