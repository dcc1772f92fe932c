// Stand-in for EO.WebBrowser.Wpf (EO.Wpf.WebControl, EO.Wpf.WebView, EO.WebBrowser.Wpf): a plain WPF control that
// holds a WebView, written from the callers.
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://schemas.essentialobjects.com/wpf/", "EO.Wpf")]
[assembly: XmlnsPrefix("http://schemas.essentialobjects.com/wpf/", "eo")]

namespace EO.Wpf
{
    /// <summary>
    /// The WebView that XAML places in a WebControl.
    /// </summary>
    public class WebView : EO.WebBrowser.WebView
    {
    }

    /// <summary>
    /// A browser control (plain: it shows nothing) and its WebView.
    /// </summary>
    public class WebControl : Control
    {
        public static readonly DependencyProperty WebViewProperty = DependencyProperty.Register(
            "WebView", typeof(EO.WebBrowser.WebView), typeof(WebControl), new PropertyMetadata(null));

        public WebControl()
        {
            WebView = new WebView();
        }

        public EO.WebBrowser.WebView WebView
        {
            get { return (EO.WebBrowser.WebView)GetValue(WebViewProperty); }
            set { SetValue(WebViewProperty, value); }
        }

        /// <summary>
        /// Disposes the WebView.
        /// </summary>
        public void Dispose()
        {
            WebView?.Dispose();
        }
    }
}
