/*
 * Prism event that carries a DIS status information data contract to its subscribers.
 */
using Microsoft.Practices.Prism.Events;
using Pharmacy.DataContract.DIS;
namespace Pharmacy.Presentation.DIS
{
    public class DisStatusInformationEvent : CompositePresentationEvent<DisStatusInformationEvent>
    {
        public DisStatusInfoDataContract DisStatusInfoDataContract { get; set; }
    }
}
