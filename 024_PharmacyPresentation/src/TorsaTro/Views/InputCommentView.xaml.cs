using System.Windows.Controls;

namespace Pharmacy.Presentation.TorsaTro.Views
{
    /// <summary>
    /// Comment input of an eRAR; it takes the comment view model of the detail view that holds its
    /// region.
    /// </summary>
    public partial class InputCommentView : UserControl
    {
        public InputCommentView()
        {
            InitializeComponent();
        }
    }
}
