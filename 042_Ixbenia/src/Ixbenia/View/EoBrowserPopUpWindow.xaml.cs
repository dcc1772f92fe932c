/*
 * Popup window that hosts a web view opened by another page. On construction it registers itself
 * in EoWebBrowserExtension's popup list. It keeps the window and web view lifetimes linked:
 * closing the window closes the web view, and the web view closing closes the window.
 */
using EO.WebBrowser;
using Ixbenia.Utils;
using Ixbenia.View.Interface;
using System.Windows;
using System.Windows.Controls;

namespace Ixbenia.View
{
    public partial class EoBrowserPopUpWindow : Window, IEoBrowserPopUpWindow
    {
        private const int ERR_CERTIFICATE_TRANSPARENCY_REQUIRED = -214;

        public EoBrowserPopUpWindow()
        {
            InitializeComponent();

            EoWebBrowserExtension.AddToPopupList(this);

            Closed += EoBrowserPopUpWindow_Closed;
        }

        private void EoBrowserPopUpWindow_Closed(object sender, System.EventArgs e)
        {
            EoBrowserClient.WebView.Close(true);
        }

        public void SetWebView(WebView webView)
        {
            // Removing the handler before adding it keeps the shared NewWindow handler from being
            // attached twice, so nested popups go through the same extension.
            webView.NewWindow -= EoWebBrowserExtension.EoBrowserWebViewNewWindow;
            EoBrowserClient.WebView = webView;
            EoBrowserClient.WebView.NewWindow += EoWebBrowserExtension.EoBrowserWebViewNewWindow;

            EoBrowserClient.WebView.Closed += WebView_Closed;
            EoBrowserClient.WebView.CertificateError += WebView_CertificateError;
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

        void IEoBrowserPopUpWindow.Close() => Close();
    }
}
