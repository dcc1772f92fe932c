/*
 * Empty code-behind for a user control defined entirely in markup.
 */
using System.Windows.Controls;

namespace Pharmacy.Presentation.Module.Prescription.Views
{
    public partial class PrescriptionDisHistoryDetailsInfoViewQC : UserControl
    {
        #region Constructors
        // Constructor  
        public PrescriptionDisHistoryDetailsInfoViewQC()
        {
            // Connects the XAML-generated parts to this instance.
            InitializeComponent();
        }
        #endregion
    }
}
