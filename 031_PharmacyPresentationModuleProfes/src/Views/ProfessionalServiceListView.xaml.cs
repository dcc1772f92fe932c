using System.Windows.Controls;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.Module.ProfessionalService.CompositeViewModels;

namespace Pharmacy.Presentation.Module.ProfessionalService.Views
{
    /// <summary>
    /// The patient's professional services: the list that the professional service composite holds.
    /// </summary>
    public partial class ProfessionalServiceListView : UserControl
    {
        public ProfessionalServiceListView()
        {
            InitializeComponent();

            var viewModel = ViewModelCreator.TryCreate<ProfessionalServiceCompositeViewModel>();
            if (viewModel != null)
                DataContext = viewModel.ProfessionalServiceList;
        }
    }
}
