/*
 * Code-behind for a WPF user control defined in XAML, holding no logic of its own.
 */
namespace Pharmacy.Presentation.Module.Patient.Views
{
    using System.Windows;
    using System.Windows.Controls;
    using Infrastructure.Client;

    public partial class PatientSyncDisPrescriptionsView : UserControl
    {
        public PatientSyncDisPrescriptionsView()
        {
            // Builds the XAML element tree, so named elements exist only after this call.
            InitializeComponent();
        }
    }
}
