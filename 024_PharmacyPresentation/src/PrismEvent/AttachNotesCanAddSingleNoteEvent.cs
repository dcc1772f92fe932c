/*
 * A Prism event that is its own payload and carries a single CanAdd flag.
 */
using Microsoft.Practices.Prism.Events;

namespace Pharmacy.Presentation.PrismEvent
{
    public class AttachNotesCanAddSingleNoteEvent : CompositePresentationEvent<AttachNotesCanAddSingleNoteEvent>
    {
        public bool CanAdd { get; set; }
    }
}
