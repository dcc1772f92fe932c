/*
 * Prism composite event that serves as its own payload, carrying a DIS patient's secondary
 * information to subscribers.
 */
using Microsoft.Practices.Prism.Events;
using Pharmacy.DataContract.DIS;

namespace Pharmacy.Presentation.DIS
{
    public class DisDisplaySecondaryPhnRxEvent : CompositePresentationEvent<DisDisplaySecondaryPhnRxEvent>
    {
        public DisPatientSecondaryInfoDataContract DisPatientSecondaryInfo { get; set; }
    }
}
