/*
 * Code-behind for a WPF user control whose content is declared entirely in XAML.
 */
using System.Windows.Controls;

namespace Pharmacy.Presentation.Module.Patient.Views
{
    public partial class PatientPaymentCardsView : UserControl
    {
        public PatientPaymentCardsView()
        {
            InitializeComponent();
        }
    }
}
