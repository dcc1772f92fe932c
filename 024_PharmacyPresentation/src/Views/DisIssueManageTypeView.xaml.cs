using System.Windows;
using System.Windows.Controls.Primitives;

namespace Pharmacy.Presentation.Views
{
    /// <summary>
    ///     Interaction logic for DisIssueManageTypeView.xaml
    /// </summary>
    public partial class DisIssueManageTypeView
    {
        /// <summary>
        ///     Default constructor
        /// </summary>
        public DisIssueManageTypeView()
        {
            // The embedded issue-code search view focuses its own search box once loaded.
            InitializeComponent();
           
        }
    }
}
