using System.Windows.Controls;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.Module.ProfessionalService.Interface;

namespace Pharmacy.Presentation.Module.ProfessionalService.Views
{
    /// <summary>
    /// The pricing of the shown professional service.
    /// </summary>
    public partial class ProfessionalServicePricingView : UserControl
    {
        public ProfessionalServicePricingView()
        {
            InitializeComponent();
            DataContext = ViewModelCreator.TryCreateByInterface<IProfessionalServicePricingViewModel>();
        }
    }
}
