/*
 * Code-behind for a WPF user control that only loads the content its XAML declares.
 */
using System.Windows.Controls;
using Infrastructure.WPF.ViewPortContentPanelControl;

namespace Pharmacy.Presentation.Module.Prescription.Views
{
    /// <summary>
    /// Interaction logic for PrescriptionDispensesEditorViewNL.xaml
    /// </summary>
    public partial class PrescriptionDispensesEditorViewNL : UserControl
    {
        public PrescriptionDispensesEditorViewNL()
        {
            // Any code added here must follow this call.
            InitializeComponent();
        }
    }
}
