/*
 * Code-behind for a WPF user control whose content is defined entirely in its paired XAML markup.
 */
using System.Windows.Controls;

namespace Pharmacy.Presentation.Module.Patient.Views
{
    /// <summary>
    /// Interaction logic for PatientIncidentView.xaml
    /// </summary>
    public partial class PatientIncidentView : UserControl
    {
        public PatientIncidentView()
        {
            // Builds the element tree from that markup; without this call the control renders
            // empty.
            this.InitializeComponent();
        }
    }
}
