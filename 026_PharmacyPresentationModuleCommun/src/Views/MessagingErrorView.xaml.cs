/*
 * Code-behind for a WPF user control; the constructor only builds the visual tree declared in its
 * XAML.
 */
using System.Windows.Controls;


namespace Pharmacy.Presentation.Module.Communications.Views
{
    /// <summary>
    /// Interaction logic for MessagingErrorView.xaml
    /// </summary>
    public partial class MessagingErrorView : UserControl
    {
        public MessagingErrorView()
        {
            InitializeComponent();
        }
    }
}
