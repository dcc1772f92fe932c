/*
 * Turns a consent HTML template into a filled document by replacing the literal placeholders {0}
 * to {19} with HTML-encoded values. The values come from the patient, establishment, health
 * professional and, when consent is given on someone's behalf, the representative's name and
 * address. It uses string.Replace rather than string.Format, so any other braces in the template
 * stay as they are. An optional base64 QR image is appended after the filled text.
 */
using System;
using System.Net;
using Infrastructure.Common.Converter;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Formatter;
using Infrastructure.DataContract.Interface;
using Pharmacy.DataContract.Patient;
using ConsentHtmlHelperResources = Pharmacy.Common.Resources.ConsentHtmlHelper;

namespace Pharmacy.Common.Helper
{
    public static class ConsentHtmlHelper
    {
        /// <summary>
        /// This blank line is printed for {19} when the patient has no home address on file.
        /// </summary>
        private const string _addressLine = "_______________________________________________________________";

        public static string GetConsentText(string consentText, CountryDataContract country, EnumCanadaProvince province,
            EstablishmentDataContract establishment, PatientDataContract patient, HealthProfessionalDataContract healthProfessional,
            int onBehalfOption, string onBehalfFirstName, string onBehalfLastName, int? onBehalfStreetNumber,
            string onBehalfStreetName, string onBehalfStreetApp, string onBehalfCity, string onBehalfPostalCode, DateTime startDate, DateTime? expirationDate, string qrCode)
        {
            // An empty or whitespace-only template gives a minimal empty HTML document instead of
            // a filled one.
            if (string.IsNullOrWhiteSpace(consentText))
            {
                return "<html/>";
            }

            var addressPatient = patient?.AddressHome;
            // Only option 1 means someone else; every other value is treated as the patient
            // signing for themselves.
            var someoneElse = onBehalfOption == 1;
            var html = consentText;
            // Replacing "{1}" does not touch "{10}" to "{19}", because each search is for the
            // exact token with its closing brace.
            html = html.Replace("{0}", WebUtility.HtmlEncode(patient?.FirstName ?? string.Empty));
            html = html.Replace("{1}", WebUtility.HtmlEncode(patient?.LastName ?? string.Empty));
            // {2} is today's date from the local clock, while {3} and {4} come from the arguments;
            // all three use the current culture's short date format.
            html = html.Replace("{2}", WebUtility.HtmlEncode(DateTime.Now.Date.ToShortDateString()));
            html = html.Replace("{3}", WebUtility.HtmlEncode(startDate.Date.ToShortDateString()));
            html = html.Replace("{4}", !expirationDate.HasValue ? string.Empty : WebUtility.HtmlEncode(expirationDate.Value.Date.ToShortDateString()));
            html = html.Replace("{5}", establishment == null ? string.Empty : WebUtility.HtmlEncode(establishment.Name));
            html = html.Replace("{6}", establishment == null ? string.Empty : WebUtility.HtmlEncode(establishment.Address));
            html = html.Replace("{7}", establishment == null ? string.Empty : WebUtility.HtmlEncode(establishment.City));
            html = html.Replace("{8}", establishment != null && establishment.Province.HasValue ? WebUtility.HtmlEncode(ProvinceConverter.GetLocalizeText(establishment.Province.Value)) : string.Empty);
            html = html.Replace("{9}", establishment == null ? string.Empty : WebUtility.HtmlEncode(establishment.PostalCode));
            html = html.Replace("{10}", establishment == null ? string.Empty : WebUtility.HtmlEncode(PhoneNumberFormatter.GetFormattedPhoneNumber(establishment.PhoneNumber)));
            html = html.Replace("{11}", WebUtility.HtmlEncode(healthProfessional.FullName()));
            // When the patient signs for themselves, {12} gets the resource wording for that case
            // and the other representative fields are blanked.
            html = html.Replace("{12}", someoneElse ? WebUtility.HtmlEncode(onBehalfFirstName) : WebUtility.HtmlEncode(ConsentHtmlHelperResources.OnBehalfHimself));
            html = html.Replace("{13}", someoneElse ? WebUtility.HtmlEncode(onBehalfLastName) : string.Empty);
            html = html.Replace("{14}", someoneElse ? WebUtility.HtmlEncode(FormatAddressLine(onBehalfStreetNumber, onBehalfStreetName, onBehalfStreetApp)) : string.Empty);
            html = html.Replace("{15}", someoneElse ? WebUtility.HtmlEncode(onBehalfCity) : string.Empty);
            html = html.Replace("{16}", someoneElse ? WebUtility.HtmlEncode(ProvinceConverter.GetLocalizeText(province)) : string.Empty);
            html = html.Replace("{17}", someoneElse ? WebUtility.HtmlEncode(onBehalfPostalCode) : string.Empty);
            // A missing country or name makes HtmlEncode return null, and Replace with a null
            // value removes the placeholder.
            html = html.Replace("{18}", !someoneElse ? string.Empty : WebUtility.HtmlEncode(country?.Name?.Current));
            html = html.Replace("{19}", addressPatient == null ? WebUtility.HtmlEncode(_addressLine) : WebUtility.HtmlEncode(addressPatient.FormattedFullAddress));

            if (!string.IsNullOrEmpty(qrCode))
            {
                // qrCode goes into the data URI without encoding, so it must already be base64 GIF
                // text; the image is added to the end of the filled text.
                string htmlQrCode = "<p style=\"text-align:right\"><img src=\"data:image/gif;base64,{0}\"></p>";
                html += string.Format(htmlQrCode, qrCode);
            }

            return html;
        }

        private static string FormatAddressLine(int? streetNumber, string streetName, string apt)
        {
            // A null street number formats as an empty string and Trim removes the leading space,
            // so (null, "Main St") gives "Main St".
            var addressLine = string.Format("{0} {1}", streetNumber, streetName).Trim();

            // The apartment is added only after some street text, so (12, "Main St", "4") gives
            // "12 Main St, " followed by the App resource text and " 4".
            if (!string.IsNullOrEmpty(addressLine) && !string.IsNullOrWhiteSpace(apt))
            {
                addressLine += string.Format(", {0} {1}", ConsentHtmlHelperResources.App, apt);
            }
            return addressLine;
        }
    }
}
