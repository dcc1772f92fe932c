/*
 * A Prism event that is its own payload; its nullable VaccineUniqueId may be left unset.
 */
using Microsoft.Practices.Prism.Events;
using System;

namespace Pharmacy.Presentation.PrismEvent
{
    public class CreateAdministrativeServiceEvent : CompositePresentationEvent<CreateAdministrativeServiceEvent>
    {
        public Guid? VaccineUniqueId { get; set; }
    }
}
