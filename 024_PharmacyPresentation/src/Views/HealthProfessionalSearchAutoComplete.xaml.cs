/*
 * Code-behind for the health professional search control; the constructor only loads its markup,
 * with no further logic here.
 */
using System.Windows.Controls;

namespace Pharmacy.Presentation.Views
{
    /// <summary>
    /// Interaction logic for HealthProfessionalSearchAutoComplete.xaml
    /// </summary>
    public partial class HealthProfessionalSearchAutoComplete : UserControl
    {
        public HealthProfessionalSearchAutoComplete()
        {
            this.InitializeComponent();
        }
    }
}
