/*
 * Code-behind for a user control whose constructor only builds its XAML-defined content; no data
 * context is set here.
 */
using System.Windows.Controls;

namespace Pharmacy.Presentation.Views
{
    /// <summary>
    /// Interaction logic for OpenWorkOrderSelectView.xaml
    /// </summary>
    public partial class OpenWorkOrderSelectView: UserControl
    {
        public OpenWorkOrderSelectView()
        {
            this.InitializeComponent();
        }
    }
}
