/*
 * Code-behind for a user control that only loads its XAML layout.
 */
using System.Windows.Controls;

namespace Pharmacy.Presentation.Views
{
    /// <summary>
    /// Interaction logic for NotificationRecipientView.xaml
    /// </summary>
    public partial class NotificationRecipientView : UserControl
    {
        public NotificationRecipientView()
        {
            InitializeComponent();
        }
    }
}
