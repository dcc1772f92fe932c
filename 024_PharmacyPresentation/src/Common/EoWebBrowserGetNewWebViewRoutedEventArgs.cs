/*
 * Routed event arguments that pass the routed event and source to the base class and add a
 * settable EO.WebBrowser WebView that handlers can assign.
 */
using System.Windows;
using EO.WebBrowser;
using WebView = EO.WebBrowser.WebView;

namespace Pharmacy.Presentation.Common
{
    public class EoWebBrowserGetNewWebViewRoutedEventArgs : RoutedEventArgs
    {
        public EoWebBrowserGetNewWebViewRoutedEventArgs(RoutedEvent routedEvent, object source)
            : base(routedEvent, source)
        {
        }

        public WebView NewWebView { get; set; }
    }
}
