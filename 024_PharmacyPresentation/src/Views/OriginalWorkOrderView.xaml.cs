/*
 * Code-behind for a user control that only loads its XAML.
 */
using System.Windows.Controls;

namespace Pharmacy.Presentation.Views
{
    /// <summary>
    /// Interaction logic for OriginalWorkOrderView.xaml
    /// </summary>
    public partial class OriginalWorkOrderView : UserControl
    {
        public OriginalWorkOrderView()
        {
            InitializeComponent();
        }
    }
}
