/*
 * Code-behind for a WPF user control whose constructor only loads the control's XAML-defined
 * content.
 */
using System.Windows.Controls;


namespace Pharmacy.Presentation.Module.Communications.Views
{
    /// <summary>
    /// Interaction logic for AttachmentDisplayView.xaml
    /// </summary>
    public partial class AttachmentDisplayView : UserControl
    {
        public AttachmentDisplayView()
        {
            InitializeComponent();
        }
    }
}
