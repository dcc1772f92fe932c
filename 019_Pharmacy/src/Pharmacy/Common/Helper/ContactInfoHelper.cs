/*
 * Returns the default phone number from a contact list, formatted with its extension, or an empty
 * string when there is none.
 */
using Infrastructure.DataContract.Formatter;
using Pharmacy.DataContract.Common;
using Pharmacy.DataContract.Patient;
using System.ComponentModel;
using System.Globalization;
using System.Linq;

namespace Pharmacy.Common.Helper
{
    public class ContactInfoHelper
    {
        public static string GetDefaultPhoneNumberFormattedWithExtension(BindingList<ContactInfoDataContract> contactInfoCollection, bool withParenthesis = true, CultureInfo cultureInfo = null)
        {
            // A null or empty list gives an empty string without searching.
            if (contactInfoCollection == null || !contactInfoCollection.Any())
            {
                return string.Empty;
            }

            // Null items and items with no Entry are skipped. Only an entry in the Phone category
            // with DefaultPhone equal to 1 qualifies, and the first such entry wins.
            var phone = contactInfoCollection.FirstOrDefault(contactInfo => contactInfo != null
                                                                     && contactInfo.Entry != null
                                                                     && contactInfo.Entry.Category == CategoryContactInfo.Phone
                                                                     && contactInfo.Entry.DefaultPhone == 1 && contactInfo.Entry != null);

            // If no entry qualifies, the result is an empty string rather than null.
            if (phone == null || phone.Entry == null)
            {
                return string.Empty;
            }

            return PhoneNumberFormatter.GetFormattedPhoneNumberWithExtension(phone.Entry.TypeValue, phone.Entry.PhoneExtension, withParenthesis, cultureInfo);
        }
    }
}
