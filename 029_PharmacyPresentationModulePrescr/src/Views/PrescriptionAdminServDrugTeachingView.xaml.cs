/*
 * Code-behind for a drug-teaching user control whose constructor only loads its markup, setting no
 * data context.
 */
using System.Windows.Controls;

namespace Pharmacy.Presentation.Module.Prescription.Views
{
    /// <summary>
    /// Interaction logic for PrescriptionAdminServDrugTeachingView.xaml
    /// </summary>
    public partial class PrescriptionAdminServDrugTeachingView : UserControl
    {
        public PrescriptionAdminServDrugTeachingView()
        {
            InitializeComponent();
        }
    }
}
