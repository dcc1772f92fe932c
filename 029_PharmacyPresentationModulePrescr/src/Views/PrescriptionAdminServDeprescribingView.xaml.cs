/*
 * Code-behind for a WPF user control; its layout and bindings are all declared in the paired XAML.
 */
using System.Windows.Controls;
using Pharmacy.Presentation.ViewModels;

namespace Pharmacy.Presentation.Module.Prescription.Views
{
    /// <summary>
    /// Interaction logic for PrescriptionAdminServDeprescribingView.xaml
    /// </summary>
    public partial class PrescriptionAdminServDeprescribingView: UserControl
    {
        public PrescriptionAdminServDeprescribingView()
        {
            // Builds the control's element tree from the XAML.
            InitializeComponent();
        }
    }
}
