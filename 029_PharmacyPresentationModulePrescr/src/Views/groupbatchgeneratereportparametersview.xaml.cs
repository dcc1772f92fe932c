/*
 * Code-behind for a WPF user control with no logic beyond loading its XAML markup.
 */
using System.Windows.Controls;

namespace Pharmacy.Presentation.Module.Prescription.Views
{
    public partial class GroupBatchGenerateReportParametersView : UserControl
    {
        public GroupBatchGenerateReportParametersView()
        {
            this.InitializeComponent();
        }
    }
}
