using System;
using Microsoft.Practices.Prism.Events;

namespace Pharmacy.Presentation.PrismEvent
{
    /// <summary>
    /// Asks the note views to read again the notes of a prescription and its service.
    /// </summary>
    public class UpdateNoteEvent : CompositePresentationEvent<UpdateNoteEvent>
    {
        /// <summary>
        /// Identifier of the prescription
        /// </summary>
        public Guid PrescriptionIdentifier { get; set; }

        /// <summary>
        /// Unique id of the prescription service
        /// </summary>
        public Guid PrescriptionServiceUniqueId { get; set; }
    }
}
