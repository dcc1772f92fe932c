/*
 * Hosts the product editor's XAML and gives its bindings a view model from ViewModelCreator.
 */
using System.Windows;
using System.Windows.Controls;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.Module.Prescription.ViewModels;


namespace Pharmacy.Presentation.Module.Prescription.Views
{
    /// <summary>
    /// Interaction logic for PrescriptionProfileSimulatorProduct.xaml
    /// </summary>
    public partial class PrescriptionProfileSimulatorProductEditor : UserControl
    {
        public PrescriptionProfileSimulatorProductEditor()
        {
            InitializeComponent();

            // Set after InitializeComponent so the created elements inherit it; whatever TryCreate
            // returns becomes their binding source.
            DataContext = ViewModelCreator.TryCreate<PrescriptionProfileSimulatorProductViewModel>();
        }
    }
}
