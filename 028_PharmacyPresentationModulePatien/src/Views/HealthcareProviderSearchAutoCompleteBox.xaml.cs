using System.Windows.Controls;

namespace Pharmacy.Presentation.Module.Patient.Views
{
    /// <summary>
    /// Auto-complete box of the healthcare provider search; the editors bind it to their
    /// HealthcareSearchProvider.
    /// </summary>
    public partial class HealthcareProviderSearchAutoCompleteBox : UserControl
    {
        public HealthcareProviderSearchAutoCompleteBox()
        {
            InitializeComponent();
        }
    }
}
