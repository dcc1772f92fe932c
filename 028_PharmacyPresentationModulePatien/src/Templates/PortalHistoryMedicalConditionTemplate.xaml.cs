/*
 * Code-behind for a WPF user control; construction does nothing except load its markup.
 */
using System.Windows.Controls;

namespace Pharmacy.Presentation.Module.Patient.Templates
{
    public partial class PortalHistoryMedicalConditionTemplate : UserControl
    {
        public PortalHistoryMedicalConditionTemplate()
        {
            InitializeComponent();
        }
    }
}
