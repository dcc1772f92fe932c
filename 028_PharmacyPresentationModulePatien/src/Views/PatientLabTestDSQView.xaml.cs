/*
 * Code-behind for a WPF user control, with no logic beyond loading its XAML.
 */
using System.Windows.Controls;

namespace Pharmacy.Presentation.Module.Patient.Views
{
    public partial class PatientLabTestDSQView : UserControl
    {
        public PatientLabTestDSQView()
        {
            this.InitializeComponent();
        }
    }
}
