using System.Windows.Controls;

namespace Pharmacy.Presentation.Views
{
    /// <summary>
    /// Interaction logic for ToolbarSeparatorView.xaml
    /// </summary>
    public partial class ToolbarSeparatorView : ToolBar
    {
        /// <summary>
        /// A toolbar with no content of its own.
        /// </summary>
        public ToolbarSeparatorView()
        {
            InitializeComponent();
        }
    }
}
