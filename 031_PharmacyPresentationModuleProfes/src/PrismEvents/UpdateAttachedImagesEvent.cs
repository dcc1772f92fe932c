/*
 * A Prism event, its own payload type, that pairs attached images to add with the professional
 * services to update.
 */
namespace Pharmacy.Presentation.Module.ProfessionalService.PrismEvents
{
    using System.Collections.Generic;
    using Microsoft.Practices.Prism.Events;
    using Pharmacy.DataContract.File;
    using Pharmacy.DataContract.ProfessionalService;

    public class UpdateAttachedImagesEvent : CompositePresentationEvent<UpdateAttachedImagesEvent>
    {
        public List<AttachedImageDataContract> ImagesToAdd { get; set; }
        /// <summary>
        /// The two lists are independent properties, so nothing here matches their lengths or
        /// orders.
        /// </summary>
        public List<ProfessionalServiceDataContract> ProfessionalServicesToUpdate { get; set; }
    }
}
