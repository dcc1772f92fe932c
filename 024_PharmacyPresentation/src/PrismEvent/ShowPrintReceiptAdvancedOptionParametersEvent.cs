/*
 * Carries one PrintReceiptAdvancedOptionParametersDataContract; the event instance is the payload
 * handed to every subscriber.
 */
using Microsoft.Practices.Prism.Events;

using Pharmacy.DataContract.Prescription;

namespace Pharmacy.Presentation.PrismEvent
{
    public class ShowPrintReceiptAdvancedOptionParametersEvent : CompositePresentationEvent<ShowPrintReceiptAdvancedOptionParametersEvent>
    {
        public PrintReceiptAdvancedOptionParametersDataContract PrintReceiptAdvancedOptionParametersDataContract { get; set; }
    }
}
