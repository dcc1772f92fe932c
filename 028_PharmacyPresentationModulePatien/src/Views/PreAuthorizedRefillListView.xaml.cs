/*
 * Code-behind for the pre-authorized refill list that builds its view model through
 * ViewModelCreator.TryCreate.
 */
using Pharmacy.Presentation.Behaviors;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.ViewModel;
using System.Windows;
using System.Windows.Controls;

namespace Pharmacy.Presentation.Module.Patient.Views
{    
    public partial class PreAuthorizedRefillListView : UserControl
    {
        public PreAuthorizedRefillListView()
        {
            InitializeComponent();

            // The data context is assigned after InitializeComponent, so XAML bindings resolve
            // against it only once it is set.
            DataContext = ViewModelCreator.TryCreate<PreAuthorizedRefillListViewModel>();
        }
    }
}
