using System.Windows.Controls;
using EO.Wpf;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.Module.ProfessionalService.ViewModels;

namespace Pharmacy.Presentation.Module.ProfessionalService.Views
{
    /// <summary>
    /// The refusal-to-fill service: the service's web page, created when the view is first activated, above its detail tabs.
    /// </summary>
    public partial class RefusalToFillView : UserControl, ProfessionalServiceBaseViewModel.IEoWebBrowser
    {
        public RefusalToFillView()
        {
            InitializeComponent();
            DataContext = ViewModelCreator.TryCreate<RefusalToFillViewModel>();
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
