/*
 * Code-behind for the therapeutic compliance control; the constructor only loads its markup and
 * adds no behavior here.
 */
using System.Windows.Controls;

namespace Pharmacy.Presentation.Views
{
    /// <summary>
    /// Interaction logic for RxTherapeuticComplianceView.xaml
    /// </summary>
    public partial class RxTherapeuticComplianceView : UserControl
    {
        #region Constructor
        public RxTherapeuticComplianceView()
        {
            this.InitializeComponent();
        }
        #endregion
    }
}
