using System.Windows.Controls;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.Module.ProfessionalService.CompositeViewModels;

namespace Pharmacy.Presentation.Module.ProfessionalService.Views
{
    /// <summary>
    /// The shell's button that opens the professional services of the active patient.
    /// </summary>
    public partial class ShellProfessionalServiceView : UserControl
    {
        public ShellProfessionalServiceView()
        {
            InitializeComponent();
            DataContext = ViewModelCreator.TryCreate<ShellProfessionalServiceViewModel>();
        }
    }
}
