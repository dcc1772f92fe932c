/*
 * Turns HTML into PDF through the IHtmlToPdfConverter resolved from the Unity container, then
 * sends the result to PdfPrinter. In URL mode the HTML string goes to the converter with a bearer
 * header and a cookie-delivery URL. That URL is built from the AdministrativePortalUrl
 * configuration entry, fetched once and cached in the instance. In string mode the markup itself
 * is converted.
 */
using System;
using System.Net.Http.Headers;
using Infrastructure.Common;
using Infrastructure.Common.Interfaces;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.CDM.Enum;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Message;
using Infrastructure.Interface;
using Infrastructure.Printing.Interface;
using Unity;
using Pharmacy.Common.Helper;
using Pharmacy.DataContract.Printing;
using Pharmacy.RichDocument;
using PdfConverterSource = Pharmacy.DataContract.Printing.Enum.PdfConverterSource;

namespace Infrastructure.Printing
{
    public class HtmlPrinter : IHtmlPrinter
    {
        private static IHtmlPrinter _instance;
        private string _cookieDeliverUrl;

        #region Singleton pattern

        /// <summary>
        /// Created on first access and reused afterwards, so the cached cookie URL is kept for
        /// later prints.
        /// </summary>
        public static IHtmlPrinter Instance => _instance ?? (_instance = new HtmlPrinter());

        #endregion
        
        public void Print(string htmlContent, string printerName, PrintHtmlParamDataContract param, PdfPrintingMode pdfPrintingMode)
        {
            var converter = GlobalContainer.Unity.Resolve<IHtmlToPdfConverter>();
            byte[] pdfData = null;
            switch (param.Source)
            {
                case PdfConverterSource.Url:
                    GetCookieUriProvider();
                    var credentialProvider = GlobalContainer.Unity.Resolve<IServiceCredentialProvider>();
                    // The bearer value is the base64 form of the credential token's
                    // CompressedToken bytes.
                    var headerValue = new AuthenticationHeaderValue("Bearer", Convert.ToBase64String(credentialProvider.GetCredentialToken().CompressedToken));
                    // htmlContent fills the constructor's url parameter here. Margins are copied
                    // as given, even when all four are zero.
                    var parameter = new ConverterParameter(htmlContent, headerValue, _cookieDeliverUrl)
                    {
                        Margins = param.Margins,
                        HtmlViewerWidth = param.HtmlViewerWidth
                    };

                    pdfData = converter.ConvertFromUrl(parameter);
                    break;
                case PdfConverterSource.String:
                    var converterParameter = new ConverterParameter(htmlContent)
                    {
                        HtmlViewerWidth = param.HtmlViewerWidth
                    };
                    // All-zero margins keep the ConverterParameter defaults of 12, 12, 8, 8
                    // instead of printing with no margin.
                    if (!AreEmptyMargins(param.Margins))
                    {
                        converterParameter.Margins = param.Margins;
                    }
                    pdfData = converter.ConvertFromString(converterParameter);
                    break;
            }
            // Nothing is printed when the converter returned null or no bytes, or when Source
            // matched neither case and pdfData stayed null.
            if (pdfData != null && pdfData.Length > 0)
            {
                new PdfPrinter().Print(pdfData, printerName, param.NumberOfCopies, null, pdfPrintingMode);
            }
        }

        private void GetCookieUriProvider()
        {
            // Only the first URL-mode print queries the CDM service; later calls reuse the stored
            // value.
            if (string.IsNullOrEmpty(_cookieDeliverUrl))
            {
                var cdmService = GlobalContainer.Unity.Resolve<IPharmacyCdmService>();
                var configurationRequest = new ReadConfigurationDataContract { UniqueId = ConfigurationProperty.AdministrativePortalUrl };
                Response<ConfigurationDataContract> configurationResponse = cdmService.ReadConfiguration(configurationRequest);

                _cookieDeliverUrl = CookieDeliverUriGenerator.Uri(configurationResponse.DataContract.Value);
            }
        }

        private static bool AreEmptyMargins(System.Drawing.Printing.Margins margins)
        {
            return margins.Left == 0 && margins.Top == 0 && margins.Right == 0 && margins.Bottom == 0;
        }
    }
}
