/*
 * A view with no code-behind logic, where everything it shows comes from XAML.
 */
using System.Windows.Controls;

namespace Pharmacy.Presentation.Module.Prescription.Views
{
    public partial class PrescriptionDisHistoryDetailsInfoView : UserControl
    {
        #region Constructors
        // Constructor  
        public PrescriptionDisHistoryDetailsInfoView()
        {
            // This must run first so the markup elements exist.
            InitializeComponent();
        }
        #endregion
    }
}
