/*
 * Puts keyboard focus in the search text box once the view has loaded.
 */
using System;
using System.Windows;

namespace Pharmacy.Presentation.Views
{
    /// <summary>
    /// Interaction logic for DisIssueManagementSearchView.xaml
    /// </summary>
    public partial class DisIssueManagementSearchView
    {
        public DisIssueManagementSearchView()
        {
            InitializeComponent();
            // Queued on the dispatcher so focus lands after loading completes.
            Loaded += (sender, args) => Dispatcher.BeginInvoke((Action)(() => { searchTextBox.Focus(); }));
        }
    }
}
