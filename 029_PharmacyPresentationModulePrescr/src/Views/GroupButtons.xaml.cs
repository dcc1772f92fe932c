/*
 * Toolbar whose view model comes from ViewModelCreator and becomes the data context for its XAML
 * bindings.
 */
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.Module.Prescription.ViewModels;
using System.Windows.Controls;

namespace Pharmacy.Presentation.Module.Prescription.Views
{
    public partial class GroupButtons : ToolBar
    {
        public GroupButtonsViewModel ViewModel { get; set; }

        public GroupButtons()
        {
            ViewModel = ViewModelCreator.TryCreate<GroupButtonsViewModel>();
            InitializeComponent();
            // DataContext is set once the XAML has been loaded, so its bindings resolve against
            // this view model.
            DataContext = ViewModel;
        }
    }
}
