/*
 * WPF user control code-behind whose only job is building the visual tree described in its XAML.
 */
using System.Windows.Controls;
using Pharmacy.Presentation.ViewModels;

namespace Pharmacy.Presentation.Module.Prescription.Views
{
    /// <summary>
    /// Interaction logic for PrescriptionAdminServOnCallServiceView.xaml
    /// </summary>
    public partial class PrescriptionAdminServOnCallServiceView: UserControl
    {
        public PrescriptionAdminServOnCallServiceView()
        {
            // Must run before any code touches the control's named elements.
            InitializeComponent();
        }
    }
}
