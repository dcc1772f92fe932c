/*
 * Contract for starting a print job from one queued print request.
 */
using Pharmacy.DataContract.Printing;

namespace Pharmacy.PrintingAgent.Interface
{ 
    public interface IPrintManager
    {
        void StartPrintingJob(PrintingQueueDataContract printingQueue);
    }
}
