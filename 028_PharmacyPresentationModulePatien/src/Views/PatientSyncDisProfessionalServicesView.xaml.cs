/*
 * Code-behind for a WPF user control whose content is declared in XAML.
 */
namespace Pharmacy.Presentation.Module.Patient.Views
{
    using System.Windows;
    using System.Windows.Controls;
    using Infrastructure.Client;

    public partial class PatientSyncDisProfessionalServicesView : UserControl
    {
        public PatientSyncDisProfessionalServicesView()
        {
            // Builds this instance's XAML-declared element tree before the control is used.
            InitializeComponent();
        }
    }
}
