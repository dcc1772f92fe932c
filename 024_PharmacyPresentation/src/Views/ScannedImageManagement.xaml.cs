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
                    // The topmost window takes the place that the Rx list gives it (over its list).
                    var openTopmostWindowEvent = new Pharmacy.Presentation.PrismEvent.ScannedImageOpenTopmostWindowEvent();
                    CommonServiceLocator.ServiceLocator.Current.GetInstance<Infrastructure.WPF.PrismEvent.IEventManager>().Publish(openTopmostWindowEvent);
                    if (openTopmostWindowEvent.Position.Width > 0 && openTopmostWindowEvent.Position.Height > 0)
                    {
                        Left = openTopmostWindowEvent.Position.Left;
                        Top = openTopmostWindowEvent.Position.Top;
                        Width = openTopmostWindowEvent.Position.Width;
                        Height = openTopmostWindowEvent.Position.Height;
                    }
                    Topmost = true;
                    Activate();
                };
            }
            DataContext = viewModel;
        }
    }
}
