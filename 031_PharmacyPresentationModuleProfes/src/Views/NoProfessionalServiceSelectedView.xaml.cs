using System.Windows.Controls;

namespace Pharmacy.Presentation.Module.ProfessionalService.Views
{
    /// <summary>
    /// Shown in the top region while no professional service is selected.
    /// </summary>
    public partial class NoProfessionalServiceSelectedView : UserControl
    {
        public NoProfessionalServiceSelectedView()
        {
            InitializeComponent();
        }
    }
}
