/*
 * A Prism event that is its own payload and carries an RxNumber as a long.
 */
using Microsoft.Practices.Prism.Events;

namespace Pharmacy.Presentation.PrismEvent
{
    public class ShowPrescriptionFilesPreviewEvent : CompositePresentationEvent<ShowPrescriptionFilesPreviewEvent>
    {
        public long RxNumber { get; set; }
    }
}
