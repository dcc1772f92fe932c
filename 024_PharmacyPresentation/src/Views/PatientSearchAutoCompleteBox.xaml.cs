using System.Windows.Controls;

namespace Pharmacy.Presentation.Views
{
    /// <summary>
    /// Patient search box; its DataContext (an IPatientSearchAutoCompleteBoxViewModel) comes from
    /// the parent.
    /// </summary>
    public partial class PatientSearchAutoCompleteBox : UserControl
    {
        public PatientSearchAutoCompleteBox()
        {
            InitializeComponent();
        }
    }
}
