/*
 * Runs a printing job as a slave workflow tied to a master workflow. It is built like the
 * standalone proxy, except that it also takes a slave event provider factory and ends setup with
 * AddCompletedWithContextRequest. InitializeCore hands PrintingQueueRequest to the shared helper,
 * then adds the completed request, then calls the base class. ExecutePrinting forwards a
 * caller-supplied master identifier to the same helper the standalone proxy uses, but with
 * WorkflowType.Printing. OnWorkflowComplete refreshes state before raising completion.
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
    public class PrintingWorkflowProxy :
            WorkflowSlaveEntityProxyBase,
        IPrintingWorkflowProxy
    {
        #region Ctors

        /// <summary>
        /// All four factories go straight to the base class; only the slave event provider factory
        /// differs from the standalone proxy's constructor.
        /// </summary>
        public PrintingWorkflowProxy(Func<IUserContextManager> userContextManagerFactory,
                                          Func<IWorkflowClientProxy> clientProxyFactory,
                                          Func<IWorkflowSlaveEventProvider> workflowSlaveEventProviderFactory,
                                          Func<IWorkflowDataContextProvider> workflowDataContextProviderFactory)
            : base(userContextManagerFactory, clientProxyFactory, workflowSlaveEventProviderFactory, workflowDataContextProviderFactory)
        {
        }

        #endregion

        #region WorkflowProxyBase implementation

        public override void InitializeCore()
        {
            // Takes the same helper call as the standalone proxy, so queue handling stays shared
            // between the two proxies.
            PrintingProxyHelper.InitializeCorePrinting(this, PrintingQueueRequest);

            // This method must be called at the end of InitializeCore
            AddCompletedWithContextRequest();

            // Base Call must be at the end (so our added requests are before request from base class).
            base.InitializeCore();
        }

        public override void InitializeManageWorkflow(out WorkflowType workflowType, out ViewState viewState)
        {
            // Uses Printing, the same type passed to the helper in ExecutePrinting; changing
            // one without the other would make them disagree.
            workflowType = WorkflowType.Printing;
            viewState = ViewState.Idle;
        }

        #endregion

        #region Private methodes

        /// <summary>
        /// Identical to the standalone proxy's handler, including the data contract key, so a
        /// change to one likely belongs in both.
        /// </summary>
        private void PrintingQueueRequest(WorkflowRequestDataContract requestDataContract, IWorkflowDataContext workflowDataContext)
        {
            RaiseOnInitializeRequestData(new InitializeRequestDataEventArgs("Printing.Printing.PrintingQueueDataContract", requestDataContract, workflowDataContext));
            RaiseOnRefreshState(workflowDataContext);
        }
        #endregion

        #region Public methodes

        /// <summary>
        /// The master identifier links this job to its master workflow; doPrint and doPreview are
        /// passed through to the helper unchanged.
        /// </summary>
        public void ExecutePrinting(WorkflowMasterIdentifier workflowMasterIdentifier, PrintingParamDataContract printingParam,
                                                Boolean doPrint, Boolean doPreview)
        {
            // The helper returns a workflow data context, which is discarded here, while the
            // standalone proxy hands it back to its caller.
            PrintingProxyHelper.ExecutePrintingWithoutConsultation(this, WorkflowType.Printing, workflowMasterIdentifier,
                                                                                printingParam, doPrint, doPreview);
        }
        #endregion

        #region Protected methodes

        protected override void OnWorkflowComplete(WorkflowInstanceDataContract<IDictionary<String, Object>> workflowInstanceDataContract,
                                                                                                    IWorkflowDataContext workflowDataContext)
        {
            // Ensure the common state (WorkflowContext)
            RaiseOnRefreshState(workflowDataContext);
            // Unlike the standalone proxy, DefaultValue is left at its default here instead of
            // being set to null explicitly.
            CompleteWorkflowEventArgs e = new CompleteWorkflowEventArgs(new WorkflowRequestDataContract(),
                                                                                           workflowDataContext,
                                                                                           true);
            RaiseOnComplete(e);
        }

        #endregion

    }
}
