/*
 * Code-behind for the work-order delivery control; it only loads its XAML and adds no data context
 * or event handling.
 */
using System.Windows;
using System.Windows.Controls;

namespace Pharmacy.Presentation.Views
{
    /// <summary>
    /// Interaction logic for WorkOrderDeliveryView.xaml
    /// </summary>
    public partial class WorkOrderDeliveryView : UserControl
    {
        public WorkOrderDeliveryView()
        {
            InitializeComponent();
        }
    }
}
