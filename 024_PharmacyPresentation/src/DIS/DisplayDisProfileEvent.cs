/*
 * Prism event whose own instance is the payload, carrying a DIS profile and an optional profile
 * data type to subscribers.
 */
using Microsoft.Practices.Prism.Events;
using Pharmacy.DataContract.DIS;
using Infrastructure.DataContract.Enum;

namespace Pharmacy.Presentation.DIS
{
    public class DisplayDisProfileEvent : CompositePresentationEvent<DisplayDisProfileEvent>
    {
        public DisProfileDataContract DisProfile { get; set; }
        public DisProfileDataType? DisProfileDataType { get; set; }
    }
}
