/*
 * Runs a printing workflow under a workflow master from a printing parameter contract; doPrint and
 * doPreview are separate flags.
 */
using Infrastructure.DataContract.Workflow;
using Pharmacy.DataContract.Printing;

namespace Infrastructure.Workflow.Client.Interface.Printing
{
    /// <summary>
    /// Interface for printing proxy
    /// </summary>
    public interface IPrintingWorkflowProxy : IWorkflowEntityProxyBase
    {
        void ExecutePrinting(WorkflowMasterIdentifier workflowMasterIdentifier,PrintingParamDataContract printingParam, bool doPrint, bool doPreview);
    }
}
