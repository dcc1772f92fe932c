/*
 * Code-behind for the MessageBoxVersionCompatibility window; the constructor only calls
 * InitializeComponent to build it from XAML.
 */
using System.Windows;

namespace Pharmacy.Presentation.Views
{
    /// <summary>
    /// Interaction logic for MessageBoxVersionCompatibility.xaml
    /// </summary>
    public partial class MessageBoxVersionCompatibility : Window
    {
        public MessageBoxVersionCompatibility()
        {
            InitializeComponent();
        }
    }
}
