/*
 * WPF user control with no logic of its own; its content comes from its paired XAML.
 */
using System.Windows.Controls;

namespace Pharmacy.Presentation.Module.Prescription.Views
{
    public partial class GroupBatchSendNotificationParametersView : UserControl
    {
        public GroupBatchSendNotificationParametersView()
        {
            // Builds the XAML-defined content.
            InitializeComponent();
        }
    }
}
