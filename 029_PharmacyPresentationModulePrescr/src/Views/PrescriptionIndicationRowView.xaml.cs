/*
 * Code-behind for a WPF user control whose sole behavior is loading its XAML markup.
 */
namespace Pharmacy.Presentation.Module.Prescription.Views
{
    using System.Windows.Controls;

    public partial class PrescriptionIndicationRowView : UserControl
    {
        public PrescriptionIndicationRowView()
        {
            this.InitializeComponent();
        }
    }
}
