/*
 * A Prism event, its own payload type, that carries a list of ImageInfo entries to add.
 */
namespace Pharmacy.Presentation.Module.ProfessionalService.PrismEvents
{
    using System.Collections.Generic;
    using Microsoft.Practices.Prism.Events;
    using Pharmacy.Presentation.Model;

    public class SaveAttachedImagesEvent : CompositePresentationEvent<SaveAttachedImagesEvent>
    {
        public List<ImageInfo> ImagesToAdd { get; set; }
    }
}
