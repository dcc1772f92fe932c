using System.Windows.Controls;

namespace Pharmacy.Presentation.Views
{
    /// <summary>
    /// Health professional creation form; its DataContext (a PrescriberCreateViewModel) comes from the parent.
    /// </summary>
    public partial class HealthProfessionalView : UserControl
    {
        public HealthProfessionalView()
        {
            InitializeComponent();
        }
    }
}
