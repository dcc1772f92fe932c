/*
 * Response that adds a consent directive to the fields of DisResponseDataContract.
 */
using Infrastructure.DataContract.DIS;

namespace Pharmacy.DataContract.DIS
{
    public class DisConsentDirectiveResponseDataContract : DisResponseDataContract
    {
        public DisConsentDirectiveDataContract Consent { get; set; }
    }
}
