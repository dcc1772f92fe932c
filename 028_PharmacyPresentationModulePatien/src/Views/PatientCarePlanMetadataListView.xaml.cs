using System.Windows.Controls;

namespace Pharmacy.Presentation.Module.Patient.Views
{
    /// <summary>
    /// The care plan metadata list, shown in the care plan note screen's metadata region.
    /// </summary>
    public partial class PatientCarePlanMetadataListView : UserControl
    {
        public PatientCarePlanMetadataListView()
        {
            InitializeComponent();
        }
    }
}
