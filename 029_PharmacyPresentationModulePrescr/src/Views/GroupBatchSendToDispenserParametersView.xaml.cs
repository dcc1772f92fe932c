/*
 * Logic-free code-behind; the paired XAML defines the control's content.
 */
using System.Windows.Controls;

namespace Pharmacy.Presentation.Module.Prescription.Views
{
    public partial class GroupBatchSendToDispenserParametersView : UserControl
    {
        public GroupBatchSendToDispenserParametersView()
        {
            // Constructs the markup-defined children.
            InitializeComponent();
        }
    }
}
