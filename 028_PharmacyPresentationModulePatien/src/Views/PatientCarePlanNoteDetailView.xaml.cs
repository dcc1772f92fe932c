using System.Windows.Controls;

namespace Pharmacy.Presentation.Module.Patient.Views
{
    /// <summary>
    /// The detail of one care plan note, shown in the care plan note screen's detail region.
    /// </summary>
    public partial class PatientCarePlanNoteDetailView : UserControl
    {
        public PatientCarePlanNoteDetailView()
        {
            InitializeComponent();
        }
    }
}
