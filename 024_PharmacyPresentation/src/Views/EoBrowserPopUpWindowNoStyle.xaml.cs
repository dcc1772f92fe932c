/*
 * Pop-up window that hosts a WebView passed in from elsewhere. It registers itself in the
 * extension's popup list when constructed and closes when its WebView closes.
 */
using System.Windows;
using Pharmacy.Presentation.Common;
using Pharmacy.Presentation.Views.Interface;
using EO.WebBrowser;

namespace Pharmacy.Presentation.Views
{
    public partial class EoBrowserPopUpWindowNoStyle : IEoBrowserPopUpWindow
    {
        private const int ERR_CERTIFICATE_TRANSPARENCY_REQUIRED = -214;

        public EoBrowserPopUpWindowNoStyle()
        {
            InitializeComponent();
            EoWebBrowserExtension.AddToPopupList(this);
        }

        /// <summary>
        /// Attaches the given WebView and subscribes its handlers, so new windows opened from this
        /// page go to the no-style pop-up handler.
        /// </summary>
        public void SetWebView(WebView webView)
        {
            WebBrowser.WebView = webView;
            WebBrowser.WebView.NewWindow += EoWebBrowserExtension.EoBrowserWebViewNewWindowNoStyle;
            WebBrowser.WebView.Closed += WebView_Closed;
            WebBrowser.WebView.CertificateError += WebView_CertificateError;
        }
        private void WebView_Closed(object sender, WebViewClosedEventArgs e)
        {
            Close();
        }

        private void WebView_CertificateError(object sender, CertificateErrorEventArgs e)
        {
            if ((int)e.ErrorCode == ERR_CERTIFICATE_TRANSPARENCY_REQUIRED)
            {
                e.Continue();
            }
        }
    }
}
