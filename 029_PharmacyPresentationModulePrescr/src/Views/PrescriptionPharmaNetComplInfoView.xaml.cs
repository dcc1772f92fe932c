/*
 * Code-behind for a WPF user control; its constructor only loads the content defined in the
 * control's XAML markup.
 */
using System.Windows;
using System.Windows.Controls;

namespace Pharmacy.Presentation.Module.Prescription.Views
{
    public partial class PrescriptionPharmaNetComplInfoView : UserControl
    {
        public PrescriptionPharmaNetComplInfoView()
        {
            InitializeComponent();
        }
    }
}
