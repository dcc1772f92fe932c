/*
 * WPF user control whose only behavior is building its XAML-declared element tree on construction.
 */
using System.Windows.Controls;

namespace Pharmacy.Presentation.Module.Patient.Views
{
    public partial class PatientDiscountView : UserControl
    {
        public PatientDiscountView()
        {
            InitializeComponent();
        }
    }
}
