using System.Windows.Controls;
using EO.Wpf;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.Module.ProfessionalService.ViewModels;

namespace Pharmacy.Presentation.Module.ProfessionalService.Views
{
    /// <summary>
    /// The refusal service: the service's web page, created when the view is first activated, above its detail tabs.
    /// </summary>
    public partial class RefusalView : UserControl, ProfessionalServiceBaseViewModel.IEoWebBrowser
    {
        public RefusalView()
        {
            InitializeComponent();
            DataContext = ViewModelCreator.TryCreate<RefusalViewModel>();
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
