/*
 * Code-behind for a user control with no logic of its own; the constructor only builds its
 * XAML-defined content.
 */
using System.Windows.Controls;

namespace Pharmacy.Presentation.Views
{
    /// <summary>
    /// Interaction logic for AttachedImagesEditorControlView.xaml
    /// </summary>
    public partial class AttachedImagesEditorControlView : UserControl
    {
        public AttachedImagesEditorControlView()
        {
            this.InitializeComponent();
        }
    }
}
