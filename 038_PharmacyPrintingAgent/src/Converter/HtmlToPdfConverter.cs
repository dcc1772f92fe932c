/*
 * Converts HTML strings or URLs into PDF bytes through one Winnovative converter instance that
 * each conversion reconfigures before use. The constructor applies fixed settings once. Each
 * conversion then applies the margins, page size and orientation from its ConverterParameter under
 * a shared lock, so settings from one call cannot mix with another's. URL conversions first
 * request the cookie URL with the authorization header, keep the cookies whose names start with
 * the configured prefix, and hand those cookies to the converter before loading the page.
 */
using Infrastructure.Common.Constant;
using Infrastructure.DataContract.Enum;
using Infrastructure.Printing.Interface;
using Pharmacy.RichDocument;
using System;
using System.Configuration;
using System.Drawing.Printing;
using System.Net;
using Winnovative;

namespace Pharmacy.PrintingAgent.Converter
{
    /// <summary>
    /// A concrete class for the Winnovative Printing Tools.
    /// </summary>
    public class HtmlToPdfConverter : IHtmlToPdfConverter
    {
        /// <summary>
        /// Guards the shared converter, whose settings each call changes before converting.
        /// </summary>
        private readonly object _converterLock;
        private readonly Winnovative.HtmlToPdfConverter _htmlToPdfConverter;

        public HtmlToPdfConverter()
        {
            _converterLock = new object();
            _htmlToPdfConverter = new Winnovative.HtmlToPdfConverter();

            InitializePdfConverter();
        }

        /// <summary>
        /// Initialize Pdf Converter.
        /// </summary>
        private void InitializePdfConverter()
        {
            _htmlToPdfConverter.MediaType = "print";
            _htmlToPdfConverter.LicenseKey = LicenceKeys.Winnovative;

            // A value that fails to parse, or parses to 0, leaves the converter's default
            // triggering in place; for example "3" switches to Delay mode with a delay of 3.
            string converterDelay = ConfigurationManager.AppSettings["WinnovativeConversionDelay"];
            int delay = 0;
            if (!string.IsNullOrEmpty(converterDelay) && int.TryParse(converterDelay, out delay) && delay != 0)
            {
                _htmlToPdfConverter.TriggeringMode = TriggeringMode.Delay;
                _htmlToPdfConverter.ConversionDelay = delay;
            }

            _htmlToPdfConverter.PdfDocumentOptions.StretchToFit = true;
            _htmlToPdfConverter.PdfDocumentOptions.FitHeight = false;
            //// If the Content is more than the PDF Page width, then the web content scaled down.
            _htmlToPdfConverter.PdfDocumentOptions.FitWidth = true;
            _htmlToPdfConverter.ClipHtmlView = true;
        }

        /// <summary>
        /// Gets the Page Orientation.
        /// </summary>
        /// <param name="pageOrientation">The Printing Orientation.</param>
        /// <returns>Returns Pdf Document Page Orientation</returns>
        private static PdfPageOrientation GetPageOrientation(PrintingOrientation pageOrientation)
        {
            // Any value other than Landscape, including undefined enum values, gives Portrait.
            return pageOrientation == PrintingOrientation.Landscape ? PdfPageOrientation.Landscape : PdfPageOrientation.Portrait;
        }

        /// <summary>
        /// Gets the Page Size.
        /// </summary>
        /// <param name="paperSize">The Paper Size.</param>
        /// <returns>Returns Pdf Document Page Size</returns>
        private static PdfPageSize GetPageSize(PaperSize paperSize)
        {
            // A null paper size, or any kind other than Legal, gives Letter.
            return paperSize?.Kind == PaperKind.Legal ? PdfPageSize.Legal : PdfPageSize.Letter;
        }

        public byte[] ConvertFromString(ConverterParameter parameter)
        {
            lock (_converterLock)
            {
                Configure(parameter);
                // Resets the delay that the constructor or an earlier SetDelay may have left, so
                // string conversions never wait.
                _htmlToPdfConverter.ConversionDelay = 0;
                return _htmlToPdfConverter.ConvertHtml(parameter.HtmlContent, null).RemoveAllBlankPages();
            }
        }

        public byte[] ConvertFromUrl(ConverterParameter parameter)
        {
            lock (_converterLock)
            {
                // Must run before SetCookieForSession, which copies the cookies gathered here into
                // the converter.
                GetCookie(parameter);
                Configure(parameter);
                SetCookieForSession(parameter);
                SetDelay(parameter.HtmlContent);
                // HtmlContent holds the address to load here, not markup.
                return _htmlToPdfConverter.ConvertUrl(parameter.HtmlContent).RemoveAllBlankPages();
            }
        }

        /// <summary>
        /// Skips Configure, so margins, page settings and cookies stay as the previous conversion
        /// left them, and the result keeps any blank pages.
        /// </summary>
        public byte[] ConvertHtml(string htmlString, string baseUrl)
        {
            lock (_converterLock)
            {
                return _htmlToPdfConverter.ConvertHtml(htmlString, baseUrl);
            }
        }

        public void AddHttpRequestHeaders(string name, string value)
        {
            // Runs outside the lock, so the header applies to whichever conversion runs next.
            _htmlToPdfConverter.HttpRequestHeaders.Add(name, value);
        }

        public void SetPersistentHttpRequestHeaders(bool value)
        {
            _htmlToPdfConverter.PersistentHttpRequestHeaders = value;
        }

        private void GetCookie(ConverterParameter parameter)
        {
            string message = string.Format("The HtmlToPdfConverter.GetCookie Url is: {0}", parameter.CookieDeliverUrl);
            // Each step below first updates errorMessage, so the catch block reports the last step
            // reached before the failure.
            string errorMessage = string.Empty;

            try
            {
                var request = (HttpWebRequest)HttpWebRequest.Create(parameter.CookieDeliverUrl);
                var myContainer = new CookieContainer();
                request.CookieContainer = myContainer;
                errorMessage = string.Format("Exception on Http requesting authorization (GetResponse) on parameter {0}", parameter.AuthenticationHeader.ToString());
                request.Headers.Add(HttpRequestHeader.Authorization, parameter.AuthenticationHeader.ToString());
                // The response body is discarded; the request only fills myContainer with the
                // cookies the server sets.
                request.GetResponse().Dispose();
                var cookieName = ConfigurationManager.AppSettings["CookieName"];
                errorMessage = string.Format("Exception on getting cookies from http url.");
                foreach (Cookie cook in myContainer.GetCookies(request.RequestUri))
                {
                    //// Set cookies only if name starts with CookieName from AppSettings.
                    //// Otherwise it compromises pdf conversion by mixing up with other cookies.
                    if (cook.Name.StartsWith(cookieName))
                    {
                        parameter.Cookies.Add(cook);
                    }
                }
            }
            catch (WebException ex)
            {
                // Only a WebException is annotated and rethrown with its stack intact; other
                // exceptions propagate unchanged.
                ex.Data.Add("HttpWebRequest.Create", message);
                ex.Data.Add("HttpWebRequest.Exception", errorMessage);
                throw;
            }
        }

        private void SetCookieForSession(ConverterParameter parameter)
        {
            //// clear an existing cookies.
            _htmlToPdfConverter.HttpRequestCookies.Clear();

            //// set request cookies for loading HttpRequestCookies module until session will be abandoned.
            foreach (Cookie cookie in parameter.Cookies)
            {
                // Only name and value are copied, so each cookie's domain, path and expiry are
                // dropped.
                _htmlToPdfConverter.HttpRequestCookies.Add(cookie.Name, cookie.Value);
            }
        }

        private void Configure(ConverterParameter parameter)
        {
            _htmlToPdfConverter.HtmlViewerWidth = parameter.HtmlViewerWidth;
            // Margins are narrowed to float as the PDF options require.
            _htmlToPdfConverter.PdfDocumentOptions.TopMargin = (float)parameter.Margins.Top;
            _htmlToPdfConverter.PdfDocumentOptions.BottomMargin = (float)parameter.Margins.Bottom;
            _htmlToPdfConverter.PdfDocumentOptions.LeftMargin = (float)parameter.Margins.Left;
            _htmlToPdfConverter.PdfDocumentOptions.RightMargin = (float)parameter.Margins.Right;
            _htmlToPdfConverter.PdfDocumentOptions.PdfPageOrientation = GetPageOrientation(parameter.PageOrientation);
            _htmlToPdfConverter.PdfDocumentOptions.PdfPageSize = GetPageSize(parameter.PaperSize);
        }

        /// <summary>
        /// Static, so the flag is shared by every instance in the process, not per converter.
        /// </summary>
        private static bool _isInitialized = false;

        /// <summary>
        /// This methods true initial Delay. Since it is the heavy link, it needs to have initial delay.
        /// </summary>
        /// <param name="url">Source Link</param>
        public void SetDelay(string url)
        {
            // A null URL leaves whatever delay was set before unchanged.
            if (url == null)
            {
                return;
            }

            // Only the first URL containing "printflt" in the process gets the 5 delay. For
            // example, the first printflt URL gets 5, a second printflt URL gets 0, and any other
            // URL gets 0.
            if (!_isInitialized && url.Contains("printflt"))
            {
                _htmlToPdfConverter.ConversionDelay = 5;
                _isInitialized = true;
            }
            else
            {
                // This also replaces any delay read from configuration at construction.
                _htmlToPdfConverter.ConversionDelay = 0;
            }
        }
    }

}
