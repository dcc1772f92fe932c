/*
 * WPF control whose code-behind only loads its XAML-defined layout.
 */
using System.Windows.Controls;

namespace Pharmacy.Presentation.Module.Patient.Views
{
    public partial class PatientAppointmentsView : UserControl
    {
        /// <summary>
        /// InitializeComponent builds the visual tree from the paired XAML.
        /// </summary>
        public PatientAppointmentsView() { InitializeComponent(); }
    }
}
