/*
 * User control that moves keyboard focus to its search text box once it has loaded.
 */
using System.Windows;
using System.Windows.Controls;
using Infrastructure.WPF.Helpers;

namespace Pharmacy.Presentation.Views.NL
{
    public partial class DisIssueManagementSearchViewNL : UserControl
    {
        public DisIssueManagementSearchViewNL()
        {
            InitializeComponent();
            // Dispatcher.BeginInvoke queues the focus call to run after the Loaded handler
            // returns, not inside it.
            Loaded += (a, b) => { Dispatcher.BeginInvoke(new System.Action(() => { searchTextBox.Focus(); })); };
        }
    }
}
