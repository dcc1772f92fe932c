using System.Windows.Controls;

namespace Pharmacy.Presentation.Views
{
    /// <summary>
    /// Waived amounts of each claim of a prescription; its DataContext comes from the parent.
    /// </summary>
    public partial class PrescriptionClaimingWaiveView : UserControl
    {
        public PrescriptionClaimingWaiveView()
        {
            InitializeComponent();
        }
    }
}
