/*
 * Window hosting an EO WebView for pre-authorized refills. The constructor builds the view model,
 * then AttachEvents swaps in a fresh web view from GetWebView and wires its load, key and
 * scripting hooks to that view model. Closing never destroys the window; it is only hidden, so the
 * same instance can be shown again.
 */
using EO.Wpf;
using Pharmacy.DataContract.Prescription;
using Pharmacy.Presentation.Common;
using Pharmacy.Presentation.Module.Patient.ViewModels;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.Views.Interface;
using System.ComponentModel;
using System.Windows;

namespace Pharmacy.Presentation.Module.Patient.Views
{
    /// <summary>
    /// Interaction logic for PatientPreAuthorizedRefillsView.xaml
    /// </summary>
    public partial class PatientPreAuthorizedRefillsView : Window, IClosableWindow
    {
        /// <summary>
        /// Static, so it is shared by all instances: each GetWebView call disposes whichever view
        /// was created last, by any instance.
        /// </summary>
        private static WebView _eoDurWebView;

        public PatientPreAuthorizedRefillsView()
        {
            InitializeComponent();

            DataContext = ViewModelCreator.TryCreate<PatientPreAuthorizedRefillsViewModel>();
            AttachEvents();
        }

        private void WebView_KeyDown(object sender, EO.Base.UI.WndMsgEventArgs e)
        {
            // 27 is the Escape key's virtual-key code, so pressing Escape inside the page closes
            // the window, which OnClosing turns into hiding it.
            if ((int)e.WParam == 27)
            {
                Close();
            }
        }

        public WebView GetWebView()
        {
            if (_eoDurWebView != null)
            {
                // Handlers are removed before Dispose so the discarded view keeps no references to
                // them.
                _eoDurWebView.CertificateError -= WebViewOnCertificateError;
                _eoDurWebView.NewWindow -= EoWebBrowserExtension.EoBrowserWebViewNewWindow;
                _eoDurWebView.Dispose();
                _eoDurWebView = null;
            }

            _eoDurWebView = new WebView();
            _eoDurWebView.CertificateError += WebViewOnCertificateError;
            _eoDurWebView.NewWindow += EoWebBrowserExtension.EoBrowserWebViewNewWindow;
            return _eoDurWebView;
        }

        private static void WebViewOnCertificateError(object sender, EO.WebBrowser.CertificateErrorEventArgs certificateErrorEventArgs)
        {
            // Every certificate error is answered by cancelling the request.
            certificateErrorEventArgs.Cancel();
        }

        protected override void OnClosing(CancelEventArgs e)
        {
            base.OnClosing(e);
            // Cancelling the close and hiding instead keeps the window and its web view alive for
            // reuse.
            e.Cancel = true;
            Visibility = Visibility.Hidden;
        }

        public void Close(bool callComplete, DisplayCounsellingSheetResponseDataContract displayCounsellingSheetResponse = null)
        {
            // Both arguments are ignored; the call ends in OnClosing, which hides the window.
            Close();
        }

        public void AttachEvents()
        {
            var viewModel = DataContext as PatientPreAuthorizedRefillsViewModel;

            if (viewModel != null)
            {
                viewModel.ModalWindow = this;
                // Detaching from the current view first keeps the view model's load handler and
                // the key handler from staying wired to a view that is about to be replaced.
                PatientPreAuthorizedRefillsBrowserView.WebView.LoadCompleted -= viewModel.OnBrowserLoaded;
                PatientPreAuthorizedRefillsBrowserView.WebView.KeyDown -= WebView_KeyDown;

                PatientPreAuthorizedRefillsBrowserView.WebView = GetWebView();
                PatientPreAuthorizedRefillsBrowserView.WebView.LoadCompleted += viewModel.OnBrowserLoaded;
                PatientPreAuthorizedRefillsBrowserView.WebView.KeyDown += WebView_KeyDown;
                PatientPreAuthorizedRefillsBrowserView.WebView.ObjectForScripting = viewModel.BrowserModel;
                viewModel.EoWebBrowser = this.PatientPreAuthorizedRefillsBrowserView;
            }
        }
    }
}
