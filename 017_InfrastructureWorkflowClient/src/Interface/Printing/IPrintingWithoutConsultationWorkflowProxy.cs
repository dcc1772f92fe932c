using Pharmacy.DataContract.Printing;

namespace Infrastructure.Workflow.Client.Interface.Printing
{
    /// <summary>
    /// Interface for printing without consultation proxy
    /// </summary>
    public interface IPrintingWithoutConsultationWorkflowProxy : IWorkflowEntityProxyBase
    {
        /// <summary>
        /// Runs without a master workflow identifier and returns the data context. doPrint and
        /// doPreview are independent flags.
        /// </summary>
        IWorkflowDataContext ExecutePrintingWithoutConsultation(PrintingParamDataContract printingParam, bool doPrint, bool doPreview);
    }
}
