/*
 * Code-behind for DispensingOptionPrescriptionGridView, a UserControl whose constructor only calls
 * InitializeComponent to load its markup.
 */
using System.Windows.Controls;

namespace Pharmacy.Presentation.Views
{
    /// <summary>
    /// Interaction logic for DispensingOptionPrescriptionGridView.xaml
    /// </summary>
    public partial class DispensingOptionPrescriptionGridView : UserControl
    {
        public DispensingOptionPrescriptionGridView()
        {
            InitializeComponent();
        }
    }
}
