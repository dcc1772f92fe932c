/*
 * Builds the pre-authorized refill list control and attaches its view model as the data context
 * after the XAML is built; no focus is moved on load.
 */
using System.Windows.Controls;

namespace Pharmacy.Presentation.Module.Transaction.Views
{
    /// <summary>
    /// Interaction logic for PreAuthorizedRefillListView.xaml
    /// </summary>
    public partial class PreAuthorizedRefillListView : UserControl
    {
        public PreAuthorizedRefillListView()
        {
            InitializeComponent();
            DataContext = Helpers.ViewModelCreator.TryCreate<CompositeViewModels.PreAuthorizedRefillListViewModel>();
        }
    }
}
