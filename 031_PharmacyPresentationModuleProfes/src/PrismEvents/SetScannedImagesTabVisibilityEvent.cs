/*
 * A Prism event, its own payload type, carrying only an image count.
 */
namespace Pharmacy.Presentation.Module.ProfessionalService.PrismEvents
{
    using Microsoft.Practices.Prism.Events;

    public class SetScannedImagesTabVisibilityEvent : CompositePresentationEvent<SetScannedImagesTabVisibilityEvent>
    {
        public int ImagesCount { get; set; }
    }
}
