/*
 * Prism event whose own flag is the payload: it tells address-book subscribers whether the contact
 * being chosen should be a fax contact.
 */
namespace Pharmacy.Presentation.Module.Communications.Events
{
    using Microsoft.Practices.Prism.Events;

    public class AddressBookSetFaxContactPreferenceEvent : CompositePresentationEvent<AddressBookSetFaxContactPreferenceEvent>
    {
        public bool IsLookingForFaxContact { get; set; }
    }
}
