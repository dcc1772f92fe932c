/*
 * WPF user control whose constructor just builds the layout declared in its paired XAML.
 */
using Pharmacy.DataContract;
using Pharmacy.Presentation.Module.Patient.ViewModels;
using System.Windows;
using System.Windows.Controls;

namespace Pharmacy.Presentation.Module.Patient.Views
{
    public partial class PatientWorkOrderDetailView : UserControl
    {
        public PatientWorkOrderDetailView()
        {
            // Builds the XAML-defined elements; named controls are unavailable until this returns.
            InitializeComponent();
        }
    }
}
