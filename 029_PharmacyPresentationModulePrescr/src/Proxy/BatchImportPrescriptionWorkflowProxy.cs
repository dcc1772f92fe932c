/*
 * Starts a workflow that batch-imports a list of copied prescriptions and fills in the
 * prescription-workflow proxy contract, mostly with members that do nothing. InitializeCore
 * registers seven DIS certificate-credential response names, completion with context and the
 * workflow event handler, then runs base initialization. Create passes the master identifier both
 * as the CreateWorkflow argument and as a parameter, along with the copy list. Saving is reported
 * as not allowed and cancelling as allowed. Every request-name getter returns null, and completion
 * only refreshes state.
 */
using System;
using System.Collections.Generic;
using Infrastructure.Workflow.Client;
using Infrastructure.Workflow.Client.Enum;
using Infrastructure.Workflow.Client.Interface;
using Infrastructure.Workflow.Client.Interface.Prescription;
using Infrastructure.Workflow.Client.Proxy.Prescription;
using Pharmacy.DataContract.Prescription;
using Pharmacy.DataContract.Prescription.Enum;
using Pharmacy.DataContract.Workflow;
using Pharmacy.Presentation.Module.Prescription.Interface;
using Infrastructure.DataContract.Workflow;

namespace Pharmacy.Presentation.Module.Prescription.Proxy
{
    public class BatchImportPrescriptionWorkflowProxy : PrescriptionServiceWorkflowProxyBase, IBatchImportPrescriptionWorkflowProxy
    {
        public BatchImportPrescriptionWorkflowProxy(Func<Infrastructure.Client.Security.IUserContextManager> userContextManagerFactory, Func<IWorkflowClientProxy> clientProxyFactory, Func<IWorkflowSlaveEventProvider> workflowSlaveEventProviderFactory, Func<IWorkflowDataContextProvider> workflowDataContextProviderFactory)
            : base(userContextManagerFactory, clientProxyFactory, workflowSlaveEventProviderFactory, workflowDataContextProviderFactory)
        {
        }

        public override void InitializeCore()
        {
            // These seven credential response names are the same list the consult proxy registers;
            // each is registered by name only, with no local handler.
            AddResponseRequest("GetDisCertificateCredentialForPrescriptionDetailsRequest");
            AddResponseRequest("GetDisCertificateCredentialForContinuePrescriptionSummaryRequest");
            AddResponseRequest("GetDisCertificateCredentialForContinueProfileSummaryRequest");
            AddResponseRequest("GetDisCertificateCredentialForPatientMedicationSummaryRequest");
            AddResponseRequest("GetDisCertificateCredentialForMedicationPrescriptionFillSummaryRequest");
            AddResponseRequest("GetDisCertificateCredentialForMedicationDispenseDetailRequest");
            AddResponseRequest("GetDisCertificateCredentialForContinueMedicationPrescriptionFillSummaryRequest");
            AddCompletedWithContextRequest();    //consent workflow complete, to determine the workflow context
            AddWorkflowEventHandler();           //WorkflowManagerCacheDataChangeEvent
            base.InitializeCore();
        }

        /// <summary>
        /// Reports the batch-import type and a persistent view state to the base class.
        /// </summary>
        public override void InitializeManageWorkflow(out WorkflowType workflowType, out ViewState viewState)
        {
            workflowType = WorkflowType.BatchImportPrescription;
            viewState = ViewState.Persistent;      // allow only one Batch Import screen to be created
        }

        protected override void OnWorkflowComplete(WorkflowInstanceDataContract<IDictionary<string, object>> workflowInstanceDataContract, IWorkflowDataContext workflowDataContext)
        {
            // Completion only refreshes state and raises no complete event, unlike the abort and
            // consult proxies.
            RaiseOnRefreshState(workflowDataContext);
        }

        public void Create(WorkflowMasterIdentifier workflowMasterIdentifier, List<CopyPrescriptionDataContract> copyPrescriptionDataList)
        {
            // The master identifier appears twice: once as the CreateWorkflow argument and once as
            // the "MasterWorkflowId" parameter next to "CopyPrescriptionList".
            CreateWorkflow(WorkflowType.BatchImportPrescription, workflowMasterIdentifier, new List<WorkflowParameter>
             {  
                  new WorkflowParameter { Name = "MasterWorkflowId", Value = workflowMasterIdentifier},
                  new WorkflowParameter { Name = "CopyPrescriptionList", Value = copyPrescriptionDataList}
             });
        }

        #region IPrescriptionWorkflowProxy 

        public bool CanSavePrescription(IWorkflowDataContext workflowDataContext)
        {
            return false;
        }

        /// <summary>
        /// Requires a non-null context, because Cancel is called on it directly. Refresh is raised
        /// only when Cancel returns true, and it is raised with a null context rather than the one
        /// that was cancelled; a false result returns silently.
        /// </summary>
        public void CancelSavePrescription(IWorkflowDataContext workflowDataContext)
        {
            if (workflowDataContext.Cancel())
            {
                RaiseOnRefreshState(null);
            }
        }

        /// <summary>
        /// The optional context is ignored, and no request name is returned.
        /// </summary>
        public string GetPrescriptionServiceDataContractRequest(IWorkflowDataContext workflowDataContext = null)
        {
            return null;
        }

        /// <summary>
        /// Cancelling is permitted for any context, including null, since the argument is never
        /// read.
        /// </summary>
        public bool CanCancelPrescription(IWorkflowDataContext workflowDataContext)
        {
            return true;
        }

        /// <summary>
        /// The import saves nothing itself (CanSavePrescription is false), so the saving, DUR and
        /// price-code members are inert and name no request, as in the transfer proxies.
        /// </summary>
        public void SavePrescription(IWorkflowDataContext workflowDataContext)
        {
        }

        /// <summary>
        /// Both arguments are ignored, so no DUR check runs through this proxy.
        /// </summary>
        public void CheckDur(IWorkflowDataContext workflowDataContext, PrescriptionServiceDataContract prescriptionServiceDataContract)
        {
        }

        /// <summary>
        /// The DUR and price-code request getters below all return null, so callers get no request
        /// name from them.
        /// </summary>
        public string CheckDurRequest()
        {
            return null;
        }

        public void EvaluatePriceCode(IWorkflowDataContext workflowDataContext)
        {
        }

        public string EvaluatePriceCodeRequest()
        {
            return null;
        }

        public void PutPriceCode(IWorkflowDataContext workflowDataContext)
        {
        }

        public string PutPriceCodeRequest()
        {
            return null;
        }

        /// <summary>
        /// Does nothing with the context.
        /// </summary>
        public void NmsSendWithDu(IWorkflowDataContext workflowDataContext)
        {
        }
        #endregion IPrescriptionWorkflowProxy
    }
}
