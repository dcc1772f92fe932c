/*
 * Event on the key-identifier base type, carrying one patient contract.
 */
using Pharmacy.DataContract.Patient;
using Infrastructure.WPF.PrismEvent;

namespace Pharmacy.Presentation.PrismEvent
{
    public class ShowPrescriberSearchEvent : CompositePresentationKeyIdentifierEvent<ShowPrescriberSearchEvent>
    {
        public PatientDataContract Patient { get; set; }
    }
}
