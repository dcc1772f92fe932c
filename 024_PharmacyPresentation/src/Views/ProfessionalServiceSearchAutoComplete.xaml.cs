/*
 * Builds the control's XAML-defined content and adds no behaviour of its own beyond
 * InitializeComponent.
 */
using System.Windows.Controls;

namespace Pharmacy.Presentation.Views
{
    public partial class ProfessionalServiceSearchAutoComplete : UserControl
    {
        #region constructors

        public ProfessionalServiceSearchAutoComplete()
        {
            this.InitializeComponent();
        }

        #endregion
    }
}
