/*
 * A Prism event, its own payload type, carrying one flag for showing attached images.
 */
namespace Pharmacy.Presentation.Module.ProfessionalService.PrismEvents
{
    using Microsoft.Practices.Prism.Events;

    public class ShowAttachedImagesEvent : CompositePresentationEvent<ShowAttachedImagesEvent>
    {
        public bool ShowAttachedImages { get; set; }
    }
}
