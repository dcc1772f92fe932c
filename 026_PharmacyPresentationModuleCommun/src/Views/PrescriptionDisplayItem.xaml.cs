/*
 * Code-behind for a WPF user control that just runs InitializeComponent to create its
 * XAML-declared content.
 */
using System.Windows.Controls;


namespace Pharmacy.Presentation.Module.Communications.Views
{
    /// <summary>
    /// Interaction logic for PrescriptionDisplayItem.xaml
    /// </summary>
    public partial class PrescriptionDisplayItem : UserControl
    {
        public PrescriptionDisplayItem()
        {
            InitializeComponent();
        }
    }
}
