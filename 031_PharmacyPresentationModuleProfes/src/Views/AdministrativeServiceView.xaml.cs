/*
 * Loads the control's XAML, binds it to the administrative-service part of a composite view model,
 * and builds the detail view's template right away.
 */
using System.Windows.Controls;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.Module.ProfessionalService.CompositeViewModels;

namespace Pharmacy.Presentation.Module.ProfessionalService.Views
{
    public partial class AdministrativeServiceView : UserControl
    {
        public AdministrativeServiceView()
        {
            InitializeComponent();

            var viewModel = ViewModelCreator.TryCreate<ProfessionalServiceCompositeViewModel>();
            // If creation returns null, DataContext is left unset and is inherited from the parent
            // element.
            if (viewModel != null)
                DataContext = viewModel.AdministrativeServiceViewModel;

            ProfessionalServiceDetailView.ApplyTemplate();
        }
    }
}
