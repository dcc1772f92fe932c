/*
 * User control whose whole layout and behavior live in its XAML.
 */
using System.Windows.Controls;

namespace Pharmacy.Presentation.Module.Prescription.Views
{
    public partial class PrescriptionDisDispenseInstructionsViewQC : UserControl
    {
        #region Constructors
        // Constructor  
        public PrescriptionDisDispenseInstructionsViewQC()
        {
            // Creates the elements declared in the markup.
            InitializeComponent();
        }
        #endregion
    }
}
