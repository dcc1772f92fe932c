/*
 * Self-typed Prism event that carries a care plan note's attached images data contract in Images.
 */
using Microsoft.Practices.Prism.Events;
using Pharmacy.DataContract.Patient;

namespace Pharmacy.Presentation.Module.Patient.PrismEvents
{
    public class CarePlanNoteAttachedImagesAddedEvent : CompositePresentationEvent<CarePlanNoteAttachedImagesAddedEvent>
    {
        public CarePlanNoteAttachedImagesDataContract Images { get; set; }
    }
}
