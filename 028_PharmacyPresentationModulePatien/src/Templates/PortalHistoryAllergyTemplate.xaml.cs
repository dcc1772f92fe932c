/*
 * Code-behind for a WPF user control; the constructor only loads its XAML.
 */
using System.Windows.Controls;

namespace Pharmacy.Presentation.Module.Patient.Templates
{
    public partial class PortalHistoryAllergyTemplate : UserControl
    {
        public PortalHistoryAllergyTemplate()
        {
            InitializeComponent();
        }
    }
}
