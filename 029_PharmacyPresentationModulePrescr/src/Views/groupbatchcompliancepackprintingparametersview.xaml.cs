/*
 * WPF user control code-behind whose constructor only loads its XAML-defined content through
 * InitializeComponent.
 */
using System.Windows.Controls;

namespace Pharmacy.Presentation.Module.Prescription.Views
{
    public partial class GroupBatchCompliancePackPrintingParametersView : UserControl
    {
        public GroupBatchCompliancePackPrintingParametersView()
        {
            this.InitializeComponent();
        }
    }
}
