/*
 * Code-behind that only builds this user control's XAML-defined content and has no logic of its
 * own.
 */
using System.Windows.Controls;

namespace Pharmacy.Presentation.Views
{
    public partial class GroupSearchAutoCompleteBox : UserControl
    {
        public GroupSearchAutoCompleteBox()
        {
            this.InitializeComponent();
        }
    }
}
