/*
 * Code-behind for the DisIssueMonographView user control; its constructor only loads the control's
 * XAML.
 */
using System.Windows.Controls;

namespace Pharmacy.Presentation.Views
{
    /// <summary>
    /// Interaction logic for DisIssueMonographView.xaml
    /// </summary>
    public partial class DisIssueMonographView : UserControl
    {
        public DisIssueMonographView()
        {
            InitializeComponent();
        }
    }
}
