/*
 * Markup-only user control whose constructor just loads the XAML.
 */
using System.Windows.Controls;

namespace Pharmacy.Presentation.Module.Prescription.Views
{
    public partial class PrescriptionDisOtherDetailsView : UserControl
    {
        #region Constructors
        // Constructor  
        public PrescriptionDisOtherDetailsView()
        {
            // Without this call the control would render empty.
            InitializeComponent();
        }
        #endregion
    }
}
