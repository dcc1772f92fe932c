using System.Windows.Controls;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.Module.ProfessionalService.CompositeViewModels;

namespace Pharmacy.Presentation.Module.ProfessionalService.Views
{
    /// <summary>
    /// The professional services screen: the selected service on top, its pricing beside it and
    /// the patient's service list below.
    /// </summary>
    public partial class ProfessionalServiceCompositeView : UserControl
    {
        public ProfessionalServiceCompositeView()
        {
            InitializeComponent();
            DataContext = ViewModelCreator.TryCreate<ProfessionalServiceCompositeViewModel>();
        }
    }
}
