/*
 * WPF user control code-behind with no logic beyond loading its XAML.
 */
using System.Windows.Controls;

namespace Pharmacy.Presentation.Module.Patient.Templates
{
    public partial class PortalHistoryPhoneTemplate : UserControl
    {
        public PortalHistoryPhoneTemplate()
        {
            InitializeComponent();
        }
    }
}
