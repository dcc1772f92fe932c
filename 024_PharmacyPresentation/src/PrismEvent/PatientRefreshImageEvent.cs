/*
 * Derives from CompositePresentationKeyIdentifierEvent rather than CompositePresentationEvent and
 * adds no members.
 */
using Microsoft.Practices.Prism.Events;
using Infrastructure.WPF.PrismEvent;

namespace Pharmacy.Presentation.PrismEvent
{
    public class PatientRefreshImageEvent : CompositePresentationKeyIdentifierEvent<PatientRefreshImageEvent> { }
}
