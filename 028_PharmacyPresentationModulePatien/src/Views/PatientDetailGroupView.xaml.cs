/*
 * Code-behind for the group view, whose constructor only loads the layout defined in XAML.
 */
using System.Windows.Controls;


namespace Pharmacy.Presentation.Module.Patient.Views
{
    /// <summary>
    /// Interaction logic for PatientDetailGroupView.xaml
    /// </summary>
    public partial class PatientDetailGroupView : UserControl
    {
        public PatientDetailGroupView()
        {
            this.InitializeComponent();
        }
    }
}
