/*
 * Same pattern: a WPF user control that only loads its XAML markup.
 */
using System.Windows.Controls;

namespace Pharmacy.Presentation.Module.Patient.Templates
{
    public partial class PortalHistoryRefillTemplate : UserControl
    {
        public PortalHistoryRefillTemplate() { InitializeComponent(); }
    }
}
