/*
 * WPF user control code-behind whose constructor only loads the control's XAML markup.
 */
using System.Windows.Controls;

namespace Pharmacy.Presentation.Module.Patient.Views
{
    public partial class PatientDetailOverview : UserControl
    {
        public PatientDetailOverview()
        {
            InitializeComponent();
        }
    }
}
