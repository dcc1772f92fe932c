/*
 * Runs a printing job as its own master workflow rather than under another workflow.
 * InitializeCore hands PrintingQueueRequest to the shared PrintingProxyHelper, then adds the
 * completed request, then calls the base class, and that order must hold so these requests come
 * before the base class's. ExecutePrintingWithoutConsultation starts the job through the same
 * helper and returns its workflow data context. When the workflow finishes, OnWorkflowComplete
 * refreshes the common state and then raises completion.
 */
using System;
using System.Collections.Generic;
using Infrastructure.Client.Security;
using Pharmacy.DataContract.Workflow;
using Infrastructure.DataContract.Workflow;
using Infrastructure.Workflow.Client;
using Infrastructure.Workflow.Client.Interface;
using Infrastructure.Workflow.Client.Interface.Printing;
using Infrastructure.Workflow.Client.Enum;
using Pharmacy.DataContract.Printing;

namespace Pharmacy.Presentation.Module.Printing.Proxy
{
    public class PrintingWithoutConsultationWorkflowProxy :
            WorkflowMasterEntityProxyBase,
        IPrintingWithoutConsultationWorkflowProxy
    {
        #region Ctors

        public PrintingWithoutConsultationWorkflowProxy(Func<IUserContextManager> userContextManagerFactory,
                                          Func<IWorkflowClientProxy> clientProxyFactory,
                                          Func<IWorkflowDataContextProvider> workflowDataContextProviderFactory)
            : base(userContextManagerFactory, clientProxyFactory, workflowDataContextProviderFactory)
        {
        }

        #endregion

        #region WorkflowProxyBase implementation

        public override void InitializeCore()
        {
            // PrintingQueueRequest goes in as a delegate, so the helper decides when the queue
            // request's data is initialized.
            PrintingProxyHelper.InitializeCorePrinting(this, PrintingQueueRequest);

            // This method must be called at the end of InitializeCore
            AddCompletedRequest();

            // Base Call must be at the end (so our added requests are before request from base class).
            base.InitializeCore();
        }

        /// <summary>
        /// Standalone jobs always run as WorkflowType.PrintingWithoutConsultation with no view state.
        /// </summary>
        public override void InitializeManageWorkflow(out WorkflowType workflowType, out ViewState viewState)
        {
            workflowType = WorkflowType.PrintingWithoutConsultation;
            viewState = ViewState.Idle;
        }

        protected override void OnWorkflowComplete(
            WorkflowInstanceDataContract<IDictionary<String, Object>> workflowInstanceDataContract,
            IWorkflowDataContext workflowDataContext)
        {
            // Ensure the common state (WorkflowContext)
            RaiseOnRefreshState(workflowDataContext);
            // The refresh above runs first, so the state is already updated when completion is
            // raised; DefaultValue is set to null explicitly.
            RaiseOnComplete(new CompleteWorkflowEventArgs(new WorkflowRequestDataContract() { DefaultValue = null }, workflowDataContext, true));
        }

        public IWorkflowDataContext ExecutePrintingWithoutConsultation(PrintingParamDataContract printingParam, Boolean doPrint, Boolean doPreview)
        {
            // Passes null where PrintingWorkflowProxy.ExecutePrinting passes a master identifier,
            // and returns the helper's data context to the caller.
            return PrintingProxyHelper.ExecutePrintingWithoutConsultation(this, WorkflowType.PrintingWithoutConsultation, null, printingParam, doPrint, doPreview);
        }

        #endregion

        #region Private methodes

        private void PrintingQueueRequest(WorkflowRequestDataContract requestDataContract, IWorkflowDataContext workflowDataContext)
        {
            // The string key names the printing queue data contract; request data is initialized
            // before the state refresh on the next line.
            RaiseOnInitializeRequestData(new InitializeRequestDataEventArgs("Printing.Printing.PrintingQueueDataContract", requestDataContract, workflowDataContext));
            RaiseOnRefreshState(workflowDataContext);
        }
        #endregion
    }
}
