/*
 * Prism event that is its own payload; the constructor creates NoteData, so subscribers never get
 * it null, and only this class can replace it.
 */
using Microsoft.Practices.Prism.Events;
using Pharmacy.DataContract.Note;

namespace Pharmacy.Presentation.PrismEvent
{   
    public class AttachNotesEvent : CompositePresentationEvent<AttachNotesEvent>
    {
        public AttachNotesData NoteData { get; private set; }
        public AttachNotesEvent()
        {
            NoteData = new AttachNotesData();
        }
    }
}
