using System.Windows;

namespace Pharmacy.Presentation.Views
{
    /// <summary>
    /// The contact window opened from the shell's menu.
    /// </summary>
    public partial class ContactUsView : Window
    {
        public ContactUsView()
        {
            InitializeComponent();
        }
    }
}
