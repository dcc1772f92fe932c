/*
 * WPF code-behind that builds this control from its XAML, then binds it to a view model from a
 * creator helper.
 */
using System.Windows.Controls;

namespace Pharmacy.Presentation.Module.Patient.Views
{
    /// <summary>
    /// Interaction logic for PatientCompliancePackCompositeView.xaml
    /// </summary>
    public partial class PatientCompliancePackCompositeView : UserControl
    {
        public PatientCompliancePackCompositeView()
        {
            InitializeComponent();

            // Set after InitializeComponent, so the XAML bindings resolve against this view model.
            DataContext = Helpers.ViewModelCreator.TryCreate<CompositeViewModels.PatientCompliancePackCompositeViewModel>();
        }
    }
}
