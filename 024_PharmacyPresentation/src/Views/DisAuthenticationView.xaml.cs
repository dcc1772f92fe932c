/*
 * Code-behind for a user control that only loads its XAML and sets no data context here.
 */
using System.Windows.Controls;

namespace Pharmacy.Presentation.Views
{
    /// <summary>
    /// Interaction logic for DisAuthenticationView.xaml
    /// </summary>
    public partial class DisAuthenticationView : UserControl
    {
        public DisAuthenticationView()
        {
            InitializeComponent();
        }
    }
}
