/*
 * A Prism event that is its own payload and carries an AdministrativeServiceType and a nullable
 * linked vaccine Guid.
 */
using Infrastructure.DataContract.Enum;
using Microsoft.Practices.Prism.Events;
using System;

namespace Pharmacy.Presentation.PrismEvent
{
    public class StartAdministrativeServiceEvent : CompositePresentationEvent<StartAdministrativeServiceEvent>
    {
        public AdministrativeServiceType AdministrativeServiceType { get; set; }
        public Guid? LinkedVaccineIdentifier { get; set; }
    }
}
