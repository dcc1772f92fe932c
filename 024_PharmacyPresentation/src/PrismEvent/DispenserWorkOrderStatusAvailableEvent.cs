/*
 * Prism event that is its own payload, carrying an array of dispenser output statuses, null unless
 * set.
 */
using Pharmacy.DataContract.Dispenser;
using Microsoft.Practices.Prism.Events;

namespace Pharmacy.Presentation.PrismEvent
{
    public class DispenserWorkOrderStatusAvailableEvent : CompositePresentationEvent<DispenserWorkOrderStatusAvailableEvent>
    {
        public DispenserOutputStatusDataContract[] Statuses { get; set; }
    }
}
