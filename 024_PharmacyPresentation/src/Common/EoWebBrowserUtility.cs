using System;
using System.Text;
using System.Windows;
using EO.WebBrowser;
using EO.Wpf;
using Pharmacy.Presentation.ViewModel;

namespace Pharmacy.Presentation.Common
{
    /// <summary>
    /// Attached source and routed events that let views and view models drive an EO WebControl.
    /// </summary>
    public static class EoWebBrowserUtility
    {
        #region Routed events

        /// <summary>
        /// Raised on the WebControl when a new WebView is created for it.
        /// </summary>
        public static readonly RoutedEvent AfterWebViewCreateEvent = EventManager.RegisterRoutedEvent(
            "AfterWebViewCreate", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(EoWebBrowserUtility));

        /// <summary>
        /// Raised on the WebControl when a navigation throws; the args carry the exception.
        /// </summary>
        public static readonly RoutedEvent NavigateErrorEvent = EventManager.RegisterRoutedEvent(
            "NavigateError", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(EoWebBrowserUtility));

        #endregion

        #region BindableSource

        /// <summary>
        /// A WebAddress (or a plain address string) that the WebControl navigates to when set.
        /// </summary>
        public static readonly DependencyProperty BindableSourceProperty = DependencyProperty.RegisterAttached(
            "BindableSource", typeof(object), typeof(EoWebBrowserUtility), new PropertyMetadata(null, BindableSourcePropertyChanged));

        public static object GetBindableSource(DependencyObject obj)
        {
            return obj.GetValue(BindableSourceProperty);
        }

        public static void SetBindableSource(DependencyObject obj, object value)
        {
            obj.SetValue(BindableSourceProperty, value);
        }

        private static void BindableSourcePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var webControl = d as WebControl;
            if (webControl == null)
            {
                return;
            }

            var webAddress = e.NewValue as WebAddress;
            var address = e.NewValue as string;
            if (webAddress == null && address != null)
            {
                webAddress = new WebAddress { Address = address };
            }

            Navigate(webControl, webAddress);
        }

        #endregion

        #region Methods

        /// <summary>
        /// Loads the web address in the control: its document text, or its address, posting the
        /// query part when UsePostData is set, with its authorization header if any.
        /// </summary>
        public static void Navigate(WebControl webControl, WebAddress webAddress)
        {
            if (webControl == null || webAddress == null)
            {
                return;
            }

            if (webControl.WebView == null)
            {
                var webView = new EO.Wpf.WebView();
                webControl.WebView = webView;
                webControl.RaiseEvent(new EoWebBrowserAfterCreatedViewRoutedEventArgs(AfterWebViewCreateEvent, webControl, webView));
            }

            try
            {
                if (webAddress.DocumentText != null)
                {
                    webControl.WebView.LoadHtmlAsync(webAddress.DocumentText);
                    return;
                }

                string address = webAddress.Address;
                string postData = null;
                if (webAddress.UsePostData)
                {
                    SplitAddressAndPostData(webAddress.Address, out address, out postData);
                }

                var request = new Request(address);
                if (!string.IsNullOrEmpty(postData))
                {
                    request.Headers.Add("Content-Type", "application/x-www-form-urlencoded");
                    request.PostData.Add(new PostDataItem(Encoding.UTF8.GetBytes(postData)));
                }

                if (webAddress.AuthorizationHeader != null)
                {
                    request.Headers.Add("Authorization", $"{webAddress.AuthorizationHeader.HeaderType} {Convert.ToBase64String(webAddress.AuthorizationHeader.HeaderValue)}");
                }

                webControl.WebView.LoadRequestAsync(request);
            }
            catch (Exception ex)
            {
                webControl.RaiseEvent(new EoWebBrowserRoutedEventArgs(NavigateErrorEvent, webControl) { Exception = ex });
            }
        }

        /// <summary>
        /// Splits a url at its '?': the address before it and the query after it, which is posted.
        /// Without '?' the whole url is the address and the post data is empty.
        /// </summary>
        public static void SplitAddressAndPostData(string url, out string address, out string postData)
        {
            int index = url == null ? -1 : url.IndexOf('?');
            if (index < 0)
            {
                address = url;
                postData = string.Empty;
                return;
            }

            address = url.Substring(0, index);
            postData = url.Substring(index + 1);
        }

        #endregion
    }
}
