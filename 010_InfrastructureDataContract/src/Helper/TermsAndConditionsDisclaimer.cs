/*
 * Builds the absolute disclaimer page URL from the caller's scheme and host. The French page is
 * chosen when the UI culture's two-letter language is "fr" in any letter case, and the English
 * page for every other culture.
 */
using System.Globalization;

namespace Infrastructure.DataContract.Helper
{
    public static class TermsAndConditionsDisclaimer
    {
        public static string GetTermsAndConditionsDisclaimerURL(System.Uri baseUrl, System.Globalization.CultureInfo currentUICulture)
        {
            string scheme = baseUrl.Scheme;
            string host = baseUrl.Host;

            string applicationBaseUrl = scheme + System.Uri.SchemeDelimiter + host;
            string disclaimerTermsConditionURL = string.Empty;

            string relativePathPart = "/Pharmacy.Security.Service/";

            if (currentUICulture.TwoLetterISOLanguageName.Equals("fr", System.StringComparison.InvariantCultureIgnoreCase))
            {
                string url = applicationBaseUrl + relativePathPart + "CyvivexVersion1DisclaimerFR.html";
                disclaimerTermsConditionURL = url;
            }
            else
            {
                string url = applicationBaseUrl + relativePathPart + "CyvivexVersion1DisclaimerEN.html";
                disclaimerTermsConditionURL = url;
            }
            return disclaimerTermsConditionURL;
        }
    }
}
