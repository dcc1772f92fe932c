/*
 * Prism event that is its own payload, returning a dialog's outcome: the Cancelled flag plus one
 * pillbox justification contract, null unless set.
 */
using Pharmacy.DataContract.Patient;
using Microsoft.Practices.Prism.Events;

namespace Pharmacy.Presentation.PrismEvent
{
    public class PublishPrintPillboxJustificationNewParametersEvent : CompositePresentationEvent<PublishPrintPillboxJustificationNewParametersEvent>
    {
        /// <summary>
        /// True if user cancelled the dialog 
        /// </summary>
        public bool Cancelled { get; set; }
        public PillboxJustificationDataContract PillboxJustification { get; set; }
    }
}
