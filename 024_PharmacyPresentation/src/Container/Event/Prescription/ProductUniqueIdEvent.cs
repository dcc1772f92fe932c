/*
 * Serves as an abstract base for events that carry a product Guid. The protected constructor sets
 * only the source, and Argument keeps its default until it is assigned through the public setter.
 */
using System;
using Pharmacy.Presentation.ViewModelService.Event;
using Infrastructure.WPF.ViewModelService.Event;

namespace Pharmacy.Presentation.Container.Event.Prescription
{
    public abstract class ProductUniqueIdEvent : IArgumentValue<Guid>, IEventSource
    {
        public IEventSourceIdentifier EventSourceIdentifier { get; private set; }
        public Guid Argument { get; set; }

		protected ProductUniqueIdEvent(IEventSourceIdentifier sourceIdentifier)
        {
            this.EventSourceIdentifier = sourceIdentifier;
        }
    }
}
