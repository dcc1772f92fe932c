using System;
using System.Configuration;
using System.Drawing.Printing;
using System.Net;
using Infrastructure.Common.Constant;
using Infrastructure.DataContract.Enum;
using Infrastructure.Printing.Interface;
using Pharmacy.RichDocument;
using Winnovative;

namespace Pharmacy.Presentation.Module.ProfessionalService.Converter
{
    /// <summary>
    /// Html to pdf converter.
    /// </summary>
    public class HtmlToPdfConverter : IHtmlToPdfConverter
    {
        /// <summary>
        /// Serialises use of the single Winnovative converter, because every conversion mutates its
        /// shared settings.
        /// </summary>
        readonly object _converterLock;

        private readonly Winnovative.HtmlToPdfConverter _htmlToPdfConverter;

        /// <summary>
        /// Static, so it is shared by all instances. Only the first qualifying URL conversion in
        /// the process gets the start-up delay.
        /// </summary>
        static bool _isInitialized;   

        /// <summary>
        /// Initializes a new instance of the <see cref="HtmlToPdfConverter"/> class.
        /// </summary>
        public HtmlToPdfConverter()
        {
            _converterLock = new object();
            _htmlToPdfConverter = new Winnovative.HtmlToPdfConverter();
            this.InitializePdfConverter();
        }

        private void InitializePdfConverter()
        {
            this._htmlToPdfConverter.MediaType = "print";
            this._htmlToPdfConverter.LicenseKey = LicenceKeys.Winnovative;
            var conversionDelayValue = ConfigurationManager.AppSettings["WinnovativeConversionDelay"];
            int delay;
            
            // A missing, non-numeric or zero setting leaves the converter's default triggering
            // mode. Any other value switches to manual triggering with that delay.
            if (!string.IsNullOrEmpty(conversionDelayValue) && int.TryParse(conversionDelayValue, out delay) && delay != 0 )
            {
                this._htmlToPdfConverter.TriggeringMode = TriggeringMode.Manual;
                this._htmlToPdfConverter.ConversionDelay = delay;
            }

            this._htmlToPdfConverter.PdfDocumentOptions.StretchToFit = true;
            this._htmlToPdfConverter.PdfDocumentOptions.FitHeight = false;
            this._htmlToPdfConverter.PdfDocumentOptions.FitWidth = true;
            // These page settings are defaults only. Configure overwrites orientation and size
            // before every conversion.
            this._htmlToPdfConverter.PdfDocumentOptions.PdfPageOrientation = GetPageOrientation(PrintingOrientation.Portrait);
            this._htmlToPdfConverter.PdfDocumentOptions.PdfPageSize = GetPageSize(new PaperSize { RawKind = (int)PaperKind.A4 });
            this._htmlToPdfConverter.ClipHtmlView = true;
        }

        private static PdfPageOrientation GetPageOrientation(PrintingOrientation pageOrientation)
        {
            return pageOrientation == PrintingOrientation.Landscape ?
                        PdfPageOrientation.Landscape :
                        PdfPageOrientation.Portrait;
        }

        private static PdfPageSize GetPageSize(PaperSize paperSize)
        {
            // Any paper size other than Legal maps to Letter.
            return paperSize?.Kind == PaperKind.Legal ? PdfPageSize.Legal : PdfPageSize.Letter;
        }

        /// <summary>
        /// Converts.
        /// </summary>
        /// <param name="parameter"> The converter parameter. </param>
        /// <returns> The converted string. </returns>
        public byte[] ConvertFromString(ConverterParameter parameter)
        {
            lock (_converterLock)
            {
                // Configure must run inside the lock so that one call's margins and page size
                // cannot leak into another call's conversion.
                this.Configure(parameter);

                //This applies to the url only. By default, it is set to have some seconds delay. 
                //When a delay is set, that means there is a chance for a blank page to be at start of the page. 
                this._htmlToPdfConverter.ConversionDelay = 0;

                return this._htmlToPdfConverter.ConvertHtml(parameter.HtmlContent, null);
            }
        }

        /// <summary>
        /// Converts from URL.
        /// </summary>
        /// <returns> The convert from URL. </returns>
        /// <param name="parameter"> The converter parameter. </param>
        public byte[] ConvertFromUrl(ConverterParameter parameter)
        {
            lock (_converterLock)
            {
                // Order matters here. Cookies are fetched first, then copied into the converter,
                // and the delay is chosen last from the same URL.
                this.GetCookie(parameter);
                this.Configure(parameter);
                this.SetCookieForSession(parameter);
                this.SetDelay(parameter.HtmlContent);

                var pdfData = this._htmlToPdfConverter.ConvertUrl(parameter.HtmlContent);
                // Blank pages are stripped because a delayed render can leave empty pages at the
                // start.
                return pdfData.RemoveAllBlankPages();
            }
        }

        public byte[] ConvertHtml(string htmlString, string baseUrl)
        {
            lock (this._converterLock)
            {
                var parameter = new ConverterParameter(htmlString);
                // A new parameter is built from the HTML, so this conversion always uses that
                // type's default margins and page settings.
                this.Configure(parameter);

                var pdfData = this._htmlToPdfConverter.ConvertHtml(htmlString, baseUrl);
                return pdfData.RemoveAllBlankPages();
            }
            
        }

        /// <summary>
        /// These headers are not locked and persist on the shared converter for later conversions.
        /// </summary>
        public void AddHttpRequestHeaders(string name, string value)
        {
            this._htmlToPdfConverter.HttpRequestHeaders.Add(name, value);
        }

        public void SetPersistentHttpRequestHeaders(bool value)
        {
            this._htmlToPdfConverter.PersistentHttpRequestHeaders = value;
        }

        /// <summary>
        /// Makes a blocking authenticated request only to collect cookies. The response itself is
        /// discarded.
        /// </summary>
        private void GetCookie(ConverterParameter parameter)
        {
            var webRequest =
                (HttpWebRequest)WebRequest.Create(parameter.CookieDeliverUrl);
             var container = new CookieContainer();
            webRequest.CookieContainer = container;
            webRequest.Headers.Add(HttpRequestHeader.Authorization, parameter.AuthenticationHeader.ToString());

            webRequest.GetResponse();

            // Only cookies whose names start with the configured prefix are forwarded. If the
            // setting is missing, StartsWith(null) throws.
            var cookieName = ConfigurationManager.AppSettings["CookieName"];
            foreach (Cookie cookie in container.GetCookies(webRequest.RequestUri))
                if (cookie.Name.StartsWith(cookieName))
                {
                    parameter.Cookies.Add(cookie);
                }
        }

        private void SetCookieForSession(ConverterParameter parameter)
        {
            // Cleared first so that cookies from a previous session are not sent with this
            // conversion.
            this._htmlToPdfConverter.HttpRequestCookies.Clear();
            foreach (Cookie cookie in parameter.Cookies)
            {
                this._htmlToPdfConverter.HttpRequestCookies.Add(cookie.Name, cookie.Value);
            }
        }

        private void Configure(ConverterParameter parameter)
        {
            // Every conversion resets the viewer width, margins, orientation and size, because the
            // converter instance is reused.
            this._htmlToPdfConverter.HtmlViewerWidth = parameter.HtmlViewerWidth;
            
            this._htmlToPdfConverter.PdfDocumentOptions.TopMargin = (float)parameter.Margins.Top;
            this._htmlToPdfConverter.PdfDocumentOptions.BottomMargin = (float)parameter.Margins.Bottom;
            this._htmlToPdfConverter.PdfDocumentOptions.LeftMargin = (float)parameter.Margins.Left;
            this._htmlToPdfConverter.PdfDocumentOptions.RightMargin = (float)parameter.Margins.Right;
            this._htmlToPdfConverter.PdfDocumentOptions.PdfPageOrientation = GetPageOrientation(parameter.PageOrientation);
            this._htmlToPdfConverter.PdfDocumentOptions.PdfPageSize = GetPageSize(parameter.PaperSize);
        }
        
        /// <summary>
        /// This delay is used to fix the delay when to print to pdf.
        /// Winnovative writes html to pdf immediately. It causes the blank pages at the begging of the document.
        /// The delay work out the current printing where the web data can be loaded.
        /// We have to use hacky coding here as winnovative does not provide a suitable interface for this job.
        /// </summary>
        /// <param name="url">The current content.</param>
        public void SetDelay(string url)
        {
            // A null URL leaves the previously set delay untouched.
            if (url == null)
            {
                return;
            }

            // At beginning, we want to wait for a bit when embedded SmartForm load completed
            if (!_isInitialized && url.Contains("printflt"))
            {
                // 5 applies only once, on the first URL containing "printflt". Every later call
                // uses 0.
                this._htmlToPdfConverter.ConversionDelay = 5;
                _isInitialized = true;
            }
            else
            {
                this._htmlToPdfConverter.ConversionDelay = 0;
            }
        }
    }
}
