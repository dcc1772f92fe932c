/*
 * Declares printing of a PrintingQueueDataContract, the type that preview callbacks receive.
 */
using Pharmacy.DataContract.Printing;

namespace Pharmacy.Presentation.Controller
{
    public interface IPrintPreviewController
    {
        
        void Print(PrintingQueueDataContract printQueue);
    }
}
