/*
 * A WPF user control that only loads the visual tree its paired XAML markup declares.
 */
using System.Windows.Controls;

namespace Pharmacy.Presentation.Module.Patient.Views
{
    public partial class PatientWorkOrderListView : UserControl
    {
        public PatientWorkOrderListView()
        {
            // Without this call the control shows nothing.
            InitializeComponent();
        }
    }
}
