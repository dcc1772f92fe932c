using System.Windows;
using System.Windows.Controls;
using EO.Wpf;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.Module.ProfessionalService.ViewModels;

namespace Pharmacy.Presentation.Module.ProfessionalService.Views
{
    /// <summary>
    /// The vigilance portal: its web control is created when the view is first activated and
    /// handed to the view model, which loads the portal and shows or hides it.
    /// </summary>
    public partial class VigilancePortalView : UserControl, IEoWebBrowserVigilance
    {
        private WebControl _webControl;

        public VigilancePortalView()
        {
            InitializeComponent();
            DataContext = ViewModelCreator.TryCreate<VigilancePortalViewModel>();
            if (ViewModel != null)
            {
                ViewModel.EoWebBrowser = this;
            }
        }

        private VigilancePortalViewModel ViewModel => DataContext as VigilancePortalViewModel;

        public void EvalScript(string script)
        {
            _webControl?.WebView?.EvalScript(script);
        }

        public void ShowBrowser()
        {
            WebControlContainer.Visibility = Visibility.Visible;
        }

        public void HideBrowser()
        {
            WebControlContainer.Visibility = Visibility.Hidden;
        }

        public void ValidateCreateWebControl()
        {
            if (_webControl != null || ViewModel == null)
            {
                return;
            }

            _webControl = new WebControl { Focusable = false, WebView = ViewModel.CreateNewWebView() };
            WebControlContainer.Children.Add(_webControl);
            ViewModel.EoVigilancePortalWebBrowser = _webControl;
        }
    }
}
