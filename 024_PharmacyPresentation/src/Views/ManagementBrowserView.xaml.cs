/*
 * Builds a browser view whose data context comes from ViewModelCreator.TryCreate; Initialize runs
 * only when a view model was created, after DataContext is set.
 */
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.ViewModel;

namespace Pharmacy.Presentation.Views
{
    public class ManagementBrowserView : EoBrowserView
    {
        public ManagementBrowserView()
        {
            var viewModel = ViewModelCreator.TryCreate<ManagementBrowserViewModel>();
            DataContext = viewModel;
            viewModel?.Initialize();
        }
    }
}
