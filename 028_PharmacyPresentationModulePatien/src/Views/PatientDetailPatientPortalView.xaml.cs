/*
 * Code-behind for a WPF user control; all of its layout comes from its XAML.
 */
using System.Windows.Controls;

namespace Pharmacy.Presentation.Module.Patient.Views
{
    /// <summary>
    /// Interaction logic for PatientDetailPatientPortalView.xaml
    /// </summary>
    public partial class PatientDetailPatientPortalView : UserControl
    {       
        public PatientDetailPatientPortalView()
        {
            // Builds the element tree declared in the XAML.
            InitializeComponent();
        }
    }    
}
