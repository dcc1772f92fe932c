/*
 * A Prism event with no data, so publishing it is the entire message.
 */
namespace Pharmacy.Presentation.Module.ProfessionalService.PrismEvents
{
    using Microsoft.Practices.Prism.Events;

    public class LoadAttachedImagesEvent : CompositePresentationEvent<LoadAttachedImagesEvent>
    {
    }
}
