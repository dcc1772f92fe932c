/*
 * Code-behind for the vaccination editor view; it only loads the markup-defined components when
 * the control is constructed.
 */
using System.Windows.Controls;

namespace Pharmacy.Presentation.Module.Patient.Views
{
    /// <summary>
    /// Interaction logic for PatientVaccinationEditorView.xaml
    /// </summary>
    public partial class PatientVaccinationEditorView : UserControl
    {
        public PatientVaccinationEditorView()
        {
            InitializeComponent();
        }
    }
}
