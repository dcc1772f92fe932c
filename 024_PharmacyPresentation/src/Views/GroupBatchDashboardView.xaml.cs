/*
 * Code-behind that only builds this view's XAML-defined content and has no logic of its own.
 */
using System.Windows;
using System.Windows.Controls;

namespace Pharmacy.Presentation.Views
{
    public partial class GroupBatchDashboardView
    {
        public GroupBatchDashboardView()
        {
            this.InitializeComponent();
        }
    }
}
