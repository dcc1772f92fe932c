/*
 * Code-behind for a WPF user control whose content is declared entirely in its paired XAML.
 */
namespace Pharmacy.Presentation.Module.Patient.Views
{
    using System.Windows.Controls;
    using Infrastructure.Client;

    public partial class PatientConsentView : UserControl
    {
        public PatientConsentView()
        {
            InitializeComponent();
        }
    }
}
