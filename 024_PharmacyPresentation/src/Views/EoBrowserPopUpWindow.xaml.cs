/*
 * Pop-up window that takes over a WebView passed in from elsewhere and ties the lifetimes of the
 * window and that WebView together. The constructor gives the embedded browser view its own view
 * model, registers the window with EoWebBrowserExtension and hooks the window's close. SetWebView
 * must then be called to install the WebView and attach its handlers. After that, closing either
 * the window or the WebView closes the other.
 */
using System;
using System.Windows;
using Pharmacy.Presentation.Common;
using Pharmacy.Presentation.Context;
using Pharmacy.Presentation.ViewModel;
using Pharmacy.Presentation.Views.Interface;
using EO.WebBrowser;

namespace Pharmacy.Presentation.Views
{
    public partial class EoBrowserPopUpWindow : Window, IEoBrowserPopUpWindow
    {
        private const int ERR_CERTIFICATE_TRANSPARENCY_REQUIRED = -214; // Chrome: net::ERR_CERTIFICATE_TRANSPARENCY_REQUIRED
        public EoBrowserPopUpWindow()
        {
            InitializeComponent();
            EoBrowserView.DataContext = new BrowserViewModel(new InputContextSensitive());
            EoWebBrowserExtension.AddToPopupList(this);
            Closed += EoBrowserPopUpWindow_Closed;
        }
        private void EoBrowserPopUpWindow_Closed(object? sender, EventArgs e)
        {
            // Closing the window also closes the WebView currently installed by SetWebView.
            EoBrowserView.EoBrowserClient.WebView.Close(true);
        }

        public void SetWebView(WebView webView)
        {
            // Removing the handler before adding it again below leaves exactly one NewWindow
            // subscription, even if the WebView already had one.
            webView.NewWindow -= EoWebBrowserExtension.EoBrowserWebViewNewWindow;
            //Change the WebView for closing when just an new window open
            EoBrowserView.EoBrowserClient.WebView = webView;
            EoBrowserView.EoBrowserClient.WebView.NewWindow += EoWebBrowserExtension.EoBrowserWebViewNewWindow;
            EoBrowserView.EoBrowserClient.WebView.Closed += WebView_Closed;
            EoBrowserView.EoBrowserClient.WebView.CertificateError += WebView_CertificateError;
        }

        private void WebView_Closed(object? sender, WebViewClosedEventArgs e)
        {
            // Closing the WebView closes this window in turn.
            Close();
        }

        private void WebView_CertificateError(object sender, CertificateErrorEventArgs e)
        {
            if ((int)e.ErrorCode == ERR_CERTIFICATE_TRANSPARENCY_REQUIRED)
            {
                // The server return bad certificate, but we trust this server,
                // so we use E.Continue() to tell WebView to ignore the certificate
                // security error.
                e.Continue();
            }
        }
    }
}
