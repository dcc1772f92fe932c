using System;
using System.Collections.Generic;
using Infrastructure.DataContract.Workflow;
using Infrastructure.Workflow.Client;
using Infrastructure.Workflow.Client.Interface;
using Pharmacy.DataContract.Printing;
using Pharmacy.DataContract.Workflow;
using Pharmacy.DataContract.Workflow.Definition.Printing;

namespace Pharmacy.Presentation.Module.Printing.Proxy
{
    /// <summary>
    /// Requests and start of the printing workflow, shared by the printing proxies.
    /// </summary>
    internal static class PrintingProxyHelper
    {
        #region Public methodes

        /// <summary>
        /// Registers the print queue request (handled by printingQueueRequest) and the message
        /// requests of the printing workflow definition.
        /// </summary>
        public static void InitializeCorePrinting(WorkflowEntityProxyBase proxy,
                                                  Action<WorkflowRequestDataContract, IWorkflowDataContext> printingQueueRequest)
        {
            proxy.AddRequest(PrintingWorkflowDefinition.PrintingQueueDataContractRequest, printingQueueRequest);

            proxy.AddMessageRequest(PrintingWorkflowDefinition.NothingToPrintDataContractRequest);
            proxy.AddMessageRequest(PrintingWorkflowDefinition.NothingToPrintForPeriodDataContractRequest);
            proxy.AddMessageRequest(PrintingWorkflowDefinition.DisplayNoPrintingDueToExclusionMessage);
            proxy.AddMessageRequest(PrintingWorkflowDefinition.DisplayNoPrintingDueToTotalIs0);
            proxy.AddMessageRequest(PrintingWorkflowDefinition.ValidatePaperTypeRequest);
            proxy.AddMessageRequest(PrintingWorkflowDefinition.DisplayCompliancePackDeactivatedMessage);
            proxy.AddMessageRequest(PrintingWorkflowDefinition.DisplayNoCompoundToPrintMessage);
            proxy.AddMessageRequest(PrintingWorkflowDefinition.DisplayCannotPrintCompoundPreparationSheetMessage);
            proxy.AddMessageRequest(PrintingWorkflowDefinition.NothingToPrintForTransfertOutRequest);
            proxy.AddMessageRequest(PrintingWorkflowDefinition.DisplayInvalidScheduleListMessage);
            proxy.AddMessageRequest(PrintingWorkflowDefinition.DisplayNoAuthorizationCodeRequiredMessage);
            proxy.AddMessageRequest(PrintingWorkflowDefinition.NothingToPrintGenericMessageRequest);
        }

        /// <summary>
        /// Starts the printing workflow of the given type with the print parameter and the print and
        /// preview flags; the master identifier is null for a standalone job.
        /// </summary>
        public static IWorkflowDataContext ExecutePrintingWithoutConsultation(WorkflowEntityProxyBase proxy, WorkflowType workflowType,
                                                                              WorkflowMasterIdentifier workflowMasterIdentifier,
                                                                              PrintingParamDataContract printingParam,
                                                                              Boolean doPrint, Boolean doPreview)
        {
            return proxy.CreateWorkflow(workflowType,
                                        workflowMasterIdentifier,
                                        new List<WorkflowParameter>
                                            {
                                                new WorkflowParameter { Name = PrintingWorkflowDefinition.PrintingParamDataContractParameter, Value = printingParam },
                                                new WorkflowParameter { Name = PrintingWorkflowDefinition.DoPrintParameter, Value = doPrint },
                                                new WorkflowParameter { Name = PrintingWorkflowDefinition.DoPreviewParameter, Value = doPreview }
                                            });
        }

        #endregion
    }
}
