/*
 * Routed event argument types for the EO WebBrowser: one carries the WebView created with a new
 * view, the other an optional Exception.
 */
using System;
using System.Windows;
using EO.WebBrowser;

namespace Pharmacy.Presentation.Common
{
  public class EoWebBrowserAfterCreatedViewRoutedEventArgs: RoutedEventArgs
  {
    public EoWebBrowserAfterCreatedViewRoutedEventArgs(RoutedEvent routedEvent, object source, WebView webView):base(routedEvent, source)
    {
      NewWebView = webView;
    }

    public WebView NewWebView { get; private set; }
  }

  public class EoWebBrowserRoutedEventArgs : RoutedEventArgs
  {
    public EoWebBrowserRoutedEventArgs(RoutedEvent routedEvent, object source) : base(routedEvent, source)
    {
    }

    /// <summary>
    /// Null until assigned; the constructor doesn't set it.
    /// </summary>
    public Exception Exception { get; set; }
  }
}
