using System.Windows.Controls;

namespace Pharmacy.Presentation.Views
{
    /// <summary>
    /// Images attached to an item; its DataContext (a ScannedImagesBrowserViewModel) comes from the parent.
    /// </summary>
    public partial class ScannedImagesBrowserView : UserControl
    {
        public ScannedImagesBrowserView()
        {
            InitializeComponent();
        }
    }
}
