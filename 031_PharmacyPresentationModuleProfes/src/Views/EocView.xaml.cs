using System;
using System.Windows.Controls;
using EO.Wpf;
using Pharmacy.Presentation.Common;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.Module.ProfessionalService.ViewModels;

namespace Pharmacy.Presentation.Module.ProfessionalService.Views
{
    /// <summary>
    /// The emergency oral contraception service: the service's web page, created when the view is first activated, above its detail tabs.
    /// </summary>
    public partial class EocView : UserControl, ProfessionalServiceBaseViewModel.IEoWebBrowser
    {
        public EocView()
        {
            InitializeComponent();
            DataContext = ViewModelCreator.TryCreate<EocViewModel>();
        }

        private EocViewModel ViewModel => DataContext as EocViewModel;

        public WebControl WebControl { get; private set; }

        public object InvokeScript(string scriptName)
        {
            return WebControl.WebView.InvokeFunction(scriptName);
        }

        public void ValidateCreateWebControl()
        {
            bool newCreated;
            WebControl = ProfessionalServiceOldPageViewHelper.ValidateCreateWebControl(WebControlContainer, AfterWebViewCreate, ViewModel?.WebAddress, out newCreated);
        }

        /// <summary>
        /// Each web view of the control tells the view model when its page is loaded.
        /// </summary>
        private void AfterWebViewCreate(object sender, EventArgs e)
        {
            var webView = (e as EoWebBrowserAfterCreatedViewRoutedEventArgs)?.NewWebView;
            if (webView != null)
            {
                webView.LoadCompleted += (s, a) => ViewModel?.LoadCompletedCommand.Execute(this);
            }
        }
    }
}
