/*
 * A Prism event that is its own payload and carries an AddNoteDataContract in its Note property.
 */
using Microsoft.Practices.Prism.Events;
using Pharmacy.DataContract.Note;

namespace Pharmacy.Presentation.PrismEvent
{
    public class DoEditProfessionalServiceNoteEvent : CompositePresentationEvent<DoEditProfessionalServiceNoteEvent>
    {
        public AddNoteDataContract Note { get; set; }
    }
}
