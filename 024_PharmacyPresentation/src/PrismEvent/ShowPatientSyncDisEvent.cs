/*
 * Event on the key-identifier base type from Infrastructure.WPF.PrismEvent, carrying a DisProfile
 * contract, a patient contract and a SecondaryPhnInformation flag.
 */
using Pharmacy.DataContract.DIS;
using Pharmacy.DataContract.Patient;
using Infrastructure.WPF.PrismEvent;

namespace Pharmacy.Presentation.PrismEvent
{
    public class ShowPatientSyncDisEvent : CompositePresentationKeyIdentifierEvent<ShowPatientSyncDisEvent>
    {
        public DisProfileDataContract DisProfile { get; set; }
        public PatientDataContract Patient { get; set; }
        public bool SecondaryPhnInformation { get; set; }
    }
}
