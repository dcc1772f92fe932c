using System.Windows.Controls;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.ViewModel;

namespace Pharmacy.Presentation.Views
{
    /// <summary>
    /// Adds an intervention note to a work order.
    /// </summary>
    public partial class AddWorkOrderInterventionView : UserControl
    {
        public AddWorkOrderInterventionView()
        {
            DataContext = ViewModelCreator.TryCreate<AddWorkOrderInterventionViewModel>();
            InitializeComponent();
        }
    }
}
