/*
 * Read-only view model over one contact entry for a delivery phone. It exposes the number,
 * extension and phone type, a display string with the number and extension together, and a flag
 * that marks a new phone.
 */
using Infrastructure.DataContract.Formatter;
using Pharmacy.DataContract.Common;
using Pharmacy.DataContract.Patient;
using Pharmacy.Presentation.Container;

namespace Pharmacy.Presentation.ViewModel
{
    public class DeliveryPhoneNumberViewModel : ContainerViewModel
    {
        private readonly ContactInfoEntryDataContract _contactInfoEntry;
        private readonly bool _isNewDeliveryPhone;

        public DeliveryPhoneNumberViewModel(ContactInfoEntryDataContract contactInfoEntry, bool isNewDeliveryPhone)
            : base(typeof (DeliveryPhoneNumberViewModel).Name)
        {
            _contactInfoEntry = contactInfoEntry;
            _isNewDeliveryPhone = isNewDeliveryPhone;
        }

        public string FormattedPhoneNumberWithExtension
        {
            get
            {
                // The display string is rebuilt by PhoneNumberFormatter on every read, from the
                // entry's number and extension.
                return PhoneNumberFormatter.GetFormattedPhoneNumberWithExtension(_contactInfoEntry.TypeValue,
                    _contactInfoEntry.PhoneExtension);
            }
        }

        public string DeliveryPhoneNumber
        {
            get { return _contactInfoEntry.TypeValue; }
        }

        public string DeliveryPhoneExtension
        {
            get { return _contactInfoEntry.PhoneExtension; }
        }

        public TypePhoneContactInfo TypePhone
        {
            get { return _contactInfoEntry.TypePhone; }
        }

        /// <summary>
        /// Fixed at construction, since nothing here changes it afterwards.
        /// </summary>
        public bool IsNewDeliveryPhone
        {
            get { return _isNewDeliveryPhone; }
        }
    }
}
