namespace Ixbenia.Data.Util
{
    using System;
    using System.Net;

    using Newtonsoft.Json;
    using Newtonsoft.Json.Linq;

    /// <summary>
    /// Builds the requests of the vigilance service's counselling leaflet pages: the leaflet input
    /// ("intrant", a JSON object) and the address with the form data that is posted to it.
    /// </summary>
    public static class RxVigilanceURLHelper
    {
        #region Constants

        /// <summary>
        /// Page of the leaflet shown to the patient, below the configured base URL.
        /// </summary>
        private const string PatientLeafletPath = "leaflet/patient";

        /// <summary>
        /// Page of the leaflet printed for the patient, below the configured base URL.
        /// </summary>
        private const string PrintedLeafletPath = "leaflet/print";

        /// <summary>
        /// Home page of the vigilance portal, below the configured base URL.
        /// </summary>
        private const string HomePagePath = "home";

        /// <summary>
        /// Product monograph page, below the configured base URL.
        /// </summary>
        private const string ProductMonographPath = "monograph";

        /// <summary>
        /// Page that shows a DUR analysis (its input is posted as "intrant"), below the configured base URL.
        /// </summary>
        private const string RxvengineQueryviewerPath = "rxvengine/queryviewer";

        /// <summary>
        /// OAuth2 address that gives the session key (access token), below the configured base URL.
        /// </summary>
        private const string OAuth2TokenPath = "oauth2/token";

        /// <summary>
        /// Page of the professional service review (consult action), below the configured base URL.
        /// </summary>
        private const string RxConsultActionPath = "rxconsultaction";

        #endregion

        #region Public methods

        /// <summary>
        /// Prepares the HTTPS calls to the vigilance service (sign-in and pages): TLS 1.2 is allowed.
        /// </summary>
        public static void Initialize()
        {
            ServicePointManager.SecurityProtocol |= SecurityProtocolType.Tls12;
        }

        /// <summary>
        /// Gives the home page's address followed by the form data posted to it, separated by '?'.
        /// </summary>
        public static string GetHomePage(string baseUrl, string token, string language)
        {
            var intrant = new JObject();
            intrant["language"] = language;

            return CombineUrl(baseUrl, HomePagePath) + "?" + GetPostData(intrant, token);
        }

        /// <summary>
        /// Gives the product monograph's address followed by the form data posted to it, separated by '?'.
        /// </summary>
        public static string GetProductMonograph(string baseUrl, string token, string productIdentifier, string language)
        {
            var intrant = new JObject();
            intrant["productId"] = productIdentifier;
            intrant["language"] = language;

            return CombineUrl(baseUrl, ProductMonographPath) + "?" + GetPostData(intrant, token);
        }

        /// <summary>
        /// Gives the address of the page that shows a DUR analysis.
        /// </summary>
        public static string GetRxvengineQueryviewer(string baseUrl)
        {
            return CombineUrl(baseUrl, RxvengineQueryviewerPath);
        }

        /// <summary>
        /// Gives the OAuth2 address where the session key is asked for.
        /// </summary>
        public static string OAuth2(string baseUrl)
        {
            return CombineUrl(baseUrl, OAuth2TokenPath);
        }

        /// <summary>
        /// Gives the address of the professional service review page.
        /// </summary>
        public static string GetRxConsultActionBasePath(string baseUrl)
        {
            return CombineUrl(baseUrl, RxConsultActionPath);
        }

        /// <summary>
        /// Gives the printed leaflet's address and the form data posted to it.
        /// </summary>
        public static Tuple<string, string> GetPrintedLeaflet(string baseUrl, string token, string productIdentifier, string patientName,
            string pharmacistSignature, string pharmacyName, string language, string patientLanguage, bool includeAuxiliary,
            string address1, string address2, string phone, string hours, string sigDecoded, bool printMode)
        {
            var intrant = GetLeafletInput(null, productIdentifier, pharmacistSignature, pharmacyName, patientLanguage,
                address1, address2, phone, hours, sigDecoded, printMode);
            intrant["patientName"] = patientName;
            intrant["language"] = language;
            intrant["includeAuxiliary"] = includeAuxiliary;

            return new Tuple<string, string>(CombineUrl(baseUrl, PrintedLeafletPath), GetPostData(intrant, token));
        }

        /// <summary>
        /// Gives the patient leaflet's address followed by the form data posted to it, separated by '?'.
        /// </summary>
        public static string GetPatientLeaflet(string baseUrl, string token, string action, string productIdentifier, string patientFirstName,
            string patientLastName, string pharmacistSignature, string pharmacyName, string patientLanguage, string address1, string address2,
            string phone, string hours, string sigDecoded, bool printMode, bool hideScheduledTimes)
        {
            var intrant = GetPatientLeafletInput(action, productIdentifier, patientFirstName, patientLastName, pharmacistSignature, pharmacyName,
                patientLanguage, address1, address2, phone, hours, sigDecoded, printMode, hideScheduledTimes);

            return CombineUrl(baseUrl, PatientLeafletPath) + "?" + GetPostData(intrant, token);
        }

        /// <summary>
        /// Gives the patient leaflet's input alone, as JSON.
        /// </summary>
        public static string GetPatientLeafletIntrant(string action, string productIdentifier, string patientFirstName, string patientLastName,
            string pharmacistSignature, string pharmacyName, string patientLanguage, string address1, string address2, string phone,
            string hours, string sigDecoded, bool printMode, bool hideScheduledTimes)
        {
            return GetPatientLeafletInput(action, productIdentifier, patientFirstName, patientLastName, pharmacistSignature, pharmacyName,
                patientLanguage, address1, address2, phone, hours, sigDecoded, printMode, hideScheduledTimes).ToString(Formatting.None);
        }

        #endregion

        #region Private methods

        private static JObject GetPatientLeafletInput(string action, string productIdentifier, string patientFirstName, string patientLastName,
            string pharmacistSignature, string pharmacyName, string patientLanguage, string address1, string address2, string phone,
            string hours, string sigDecoded, bool printMode, bool hideScheduledTimes)
        {
            var intrant = GetLeafletInput(action, productIdentifier, pharmacistSignature, pharmacyName, patientLanguage,
                address1, address2, phone, hours, sigDecoded, printMode);
            intrant["patientFirstName"] = patientFirstName;
            intrant["patientLastName"] = patientLastName;
            intrant["hideScheduledTimes"] = hideScheduledTimes;
            return intrant;
        }

        /// <summary>
        /// The values every leaflet request carries; a null action is left out.
        /// </summary>
        private static JObject GetLeafletInput(string action, string productIdentifier, string pharmacistSignature, string pharmacyName,
            string patientLanguage, string address1, string address2, string phone, string hours, string sigDecoded, bool printMode)
        {
            var intrant = new JObject();
            if (action != null)
            {
                intrant["action"] = action;
            }
            intrant["productId"] = productIdentifier;
            intrant["patientLanguage"] = patientLanguage;
            intrant["pharmacistSignature"] = pharmacistSignature;
            intrant["pharmacyName"] = pharmacyName;
            intrant["address1"] = address1;
            intrant["address2"] = address2;
            intrant["phone"] = phone;
            intrant["hours"] = hours;
            intrant["sigDecoded"] = sigDecoded;
            intrant["printMode"] = printMode;
            return intrant;
        }

        /// <summary>
        /// Form data as the vigilance pages read it: the escaped input and the session token.
        /// </summary>
        private static string GetPostData(JObject intrant, string token)
        {
            return GetPostData(intrant.ToString(Formatting.None), token);
        }

        /// <summary>
        /// The same form data for an input already written as JSON text.
        /// </summary>
        public static string GetPostData(string intrant, string token)
        {
            return "intrant=" + Uri.EscapeDataString(intrant ?? string.Empty) + "&token=" + Uri.EscapeDataString(token ?? string.Empty);
        }

        private static string CombineUrl(string baseUrl, string path)
        {
            return (baseUrl ?? string.Empty).TrimEnd('/') + "/" + path;
        }

        #endregion
    }
}
