using System.Windows.Controls;
using Ixbenia;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.Module.ProfessionalService.ViewModels;

namespace Pharmacy.Presentation.Module.ProfessionalService.Views
{
    /// <summary>
    /// The Rx consult action service: shows the review session's control that the view model
    /// attaches, above the service's detail tabs.
    /// </summary>
    public partial class RxConsultActionView : UserControl
    {
        public RxConsultActionView()
        {
            InitializeComponent();
            var viewModel = ViewModelCreator.TryCreate<RxConsultActionViewModel>();
            DataContext = viewModel;
            if (viewModel != null)
            {
                viewModel.ControlIxbeniaChanged += OnControlIxbeniaChanged;
            }
        }

        private void OnControlIxbeniaChanged(ControlIxbenia control)
        {
            IxbeniaContainer.Content = control;
        }
    }
}
