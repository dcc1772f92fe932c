/*
 * Code-behind for the third-party settings control; it only loads its markup.
 */
using System.Windows.Controls;

namespace Pharmacy.Presentation.Views
{
    /// <summary>
    /// Interaction logic for ThirdPartySettingsView.xaml
    /// </summary>
    public partial class ThirdPartySettingsView : UserControl
    {
        public ThirdPartySettingsView()
        {
            this.InitializeComponent();
        }
    }
}
