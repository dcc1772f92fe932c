/*
 * Code-behind for a user control that only loads its markup-defined content and sets no data
 * context itself.
 */
using System.Windows.Controls;

namespace Pharmacy.Presentation.Views
{
    /// <summary>
    /// Interaction logic for CustomDispensingOptionsView.xaml
    /// </summary>
    public partial class CustomDispensingOptionsView : UserControl
    {
        #region Constructor
        public CustomDispensingOptionsView()
        {
            this.InitializeComponent();
        }
        #endregion
    }
}
