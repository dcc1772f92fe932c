/*
 * The code-behind adds nothing, so the control's content is defined in XAML.
 */
using System.Windows.Controls;

namespace Pharmacy.Presentation.Module.Prescription.Views
{
    public partial class PrescriptionDisDispenseViewNL : UserControl
    {
        #region Constructors
        // Constructor  
        public PrescriptionDisDispenseViewNL()
        {
            // Loads the markup, and named elements are usable only after this.
            InitializeComponent();
        }
        #endregion
    }
}
