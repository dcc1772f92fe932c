using System.Windows;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.ViewModel;

namespace Pharmacy.Presentation.Views
{
    /// <summary>
    /// Window of the help site; its view model loads the page into the browser and closes the
    /// window when the application goes inactive.
    /// </summary>
    public partial class HelpView : Window
    {
        public HelpView()
        {
            InitializeComponent();

            var viewModel = ViewModelCreator.TryCreate<HelpViewModel>();
            if (viewModel != null)
            {
                viewModel.BrowserViewModel = HelpBrowser;
                viewModel.CloseView = Close;
            }
            DataContext = viewModel;
        }
    }
}
