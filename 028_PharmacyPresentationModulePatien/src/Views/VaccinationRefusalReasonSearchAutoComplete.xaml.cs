/*
 * Code-behind for three WPF user controls declared side by side; each constructor only loads that
 * control's own markup-defined layout.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using Pharmacy.Presentation;

namespace Pharmacy.Presentation.Module.Patient.Views
{
    public partial class VaccinationRefusalReasonSearchAutoComplete : UserControl
    {
        public VaccinationRefusalReasonSearchAutoComplete()
        {
            InitializeComponent();
        }
    }

    public partial class AdministrationSiteSearchAutoComplete : UserControl
    {
        public AdministrationSiteSearchAutoComplete()
        {
            // InitializeComponent is generated separately for each partial class, so each control
            // loads only its own markup.
            InitializeComponent();
        }
    }

    public partial class AdministrationRouteSearchAutoComplete : UserControl
    {
        public AdministrationRouteSearchAutoComplete()
        {
            InitializeComponent();
        }
    }
}
