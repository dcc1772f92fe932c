/*
 * WPF user control whose code-behind only builds the content declared in its XAML, with no logic
 * of its own.
 */
using System.Windows.Controls;
using Pharmacy.Presentation.Module.Patient.ViewModels;


namespace Pharmacy.Presentation.Module.Patient.Views
{
    public partial class PatientAutoRefillPreferencesView : UserControl
    {
        public PatientAutoRefillPreferencesView()
        {
            InitializeComponent();
        }
    }
}
