/*
 * A Prism event whose payload is the event class itself, carrying the one image to delete.
 */
namespace Pharmacy.Presentation.Module.ProfessionalService.PrismEvents
{
    using Microsoft.Practices.Prism.Events;
    using Pharmacy.Presentation.Model;

    public class DeleteAttachedImageEvent : CompositePresentationEvent<DeleteAttachedImageEvent>
    {
        public ImageInfo ImageToDelete { get; set; }
    }
}
