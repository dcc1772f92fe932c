/*
 * Two separate Prism events, each keeping a DisDisplayOption on the instance the aggregator
 * shares. No default is set, so each starts at the enum's default value.
 */
using Infrastructure.DataContract.Enum;
using Microsoft.Practices.Prism.Events;

namespace Pharmacy.Presentation.Container.Event.Prescription
{

    public class DisDisplayOptionGetValueEvent : CompositePresentationEvent<DisDisplayOptionGetValueEvent>
    {
        public DisDisplayOption NewDisDisplayOption { get; set; }
    }


    public class DisDisplayOptionChangedEvent : CompositePresentationEvent<DisDisplayOptionChangedEvent>
    {
        public DisDisplayOption DisDisplayOption { get; set; }
    }


}
