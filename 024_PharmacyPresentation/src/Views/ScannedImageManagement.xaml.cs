using System.Windows;
using Pharmacy.Presentation.Container.Interface.Scan;
using Pharmacy.Presentation.Helpers;

namespace Pharmacy.Presentation.Views
{
    /// <summary>
    /// Window of the scanned images that the browser opens; the scan module's view model fills it
    /// from the navigation parameters and asks it to close or come to the front.
    /// </summary>
    public partial class ScannedImageManagement : Window
    {
        public ScannedImageManagement()
        {
            InitializeComponent();

            var viewModel = ViewModelCreator.TryCreateByInterface<IScannedImagesManagementViewModel>();
            if (viewModel != null)
            {
                viewModel.CloseWindow += Close;
                viewModel.ActivateTopmostModeEvent += () =>
                {
                    Topmost = true;
                    Activate();
                };
            }
            DataContext = viewModel;
        }
    }
}
