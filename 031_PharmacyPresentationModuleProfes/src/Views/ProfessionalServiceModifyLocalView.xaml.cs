using System.Windows.Controls;
using Pharmacy.Presentation.Container.Interface.Professional;
using Pharmacy.Presentation.Helpers;

namespace Pharmacy.Presentation.Module.ProfessionalService.Views
{
    /// <summary>
    /// The local price editor of a professional service (the module's single editor view model).
    /// </summary>
    public partial class ProfessionalServiceModifyLocalView : UserControl
    {
        public ProfessionalServiceModifyLocalView()
        {
            InitializeComponent();
            DataContext = ViewModelCreator.TryCreateByInterface<IProfessionalServiceModifyLocalViewModel>();
        }
    }
}
