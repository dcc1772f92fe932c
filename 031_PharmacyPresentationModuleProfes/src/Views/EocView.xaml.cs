using System.Windows.Controls;
using EO.Wpf;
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

        public WebControl WebControl { get; private set; }

        public object InvokeScript(string scriptName)
        {
            return WebControl.WebView.InvokeFunction(scriptName);
        }

        public void ValidateCreateWebControl()
        {
            WebControl = ProfessionalServiceOldPageViewHelper.ValidateCreateWebControl(WebControlContainer, this);
        }
    }
}
