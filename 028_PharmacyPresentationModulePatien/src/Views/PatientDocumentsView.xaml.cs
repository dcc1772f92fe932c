/*
 * WPF code-behind that only builds this control from its XAML. It assigns no data context, so
 * bindings depend on inheritance.
 */
using System.Windows;
using System.Windows.Controls;
using Pharmacy.Presentation.Helpers;

namespace Pharmacy.Presentation.Module.Patient.Views
{
    /// <summary>
    /// Interaction logic for PatientDocumentsView.xaml
    /// </summary>
    public partial class PatientDocumentsView : UserControl
    {
        public PatientDocumentsView()
        {
            InitializeComponent();
        }
    }
}
