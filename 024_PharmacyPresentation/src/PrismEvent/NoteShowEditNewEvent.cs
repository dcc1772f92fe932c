/*
 * Prism event that is its own payload, carrying the source container view model and a show flag.
 */
using Pharmacy.Presentation.Container.Interface;
using Microsoft.Practices.Prism.Events;

namespace Pharmacy.Presentation.PrismEvent
{
    public class NoteShowEditNewEvent : CompositePresentationEvent<NoteShowEditNewEvent>
    { 
         public IContainerViewModel SourceViewModel { get; set; }
         public bool ShowEditNew { get; set; }
    }
}
