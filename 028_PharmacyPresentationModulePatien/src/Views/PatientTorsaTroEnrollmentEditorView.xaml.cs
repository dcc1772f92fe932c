/*
 * WPF user control with no logic beyond its XAML markup.
 */
using System.Windows.Controls;

namespace Pharmacy.Presentation.Module.Patient.Views
{
    public partial class PatientTorsaTroEnrollmentEditorView : UserControl
    {
        public PatientTorsaTroEnrollmentEditorView()
        {
            // Without this call the control's XAML content is never loaded, so it shows nothing.
            InitializeComponent();
        }
    }
}
