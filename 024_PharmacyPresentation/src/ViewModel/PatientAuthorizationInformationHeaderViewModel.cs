/*
 * Header row for the patient authorization list. Fixed label texts go into the product and code
 * columns, and Expiration returns the given header text instead of a formatted date.
 */
using Pharmacy.DataContract.Common;

namespace Pharmacy.Presentation.ViewModel
{
    public class PatientAuthorizationInformationHeaderViewModel : PatientAuthorizationInformationViewModel
    {
        public PatientAuthorizationInformationHeaderViewModel(SoftwareLanguageDictionary luProductHeader,SoftwareLanguageDictionary rfucodeHeader,SoftwareLanguageDictionary expirationHeader)
        {
            LuProduct = luProductHeader;
            RfuCode = rfucodeHeader;
            _expirationHeader = expirationHeader;
        }
        public override SoftwareLanguageDictionary Expiration
        {
            get { return _expirationHeader;  }
        }
        private readonly SoftwareLanguageDictionary _expirationHeader;
    }
}
