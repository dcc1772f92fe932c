using System.Windows.Controls;
using Pharmacy.Presentation.Container.Interface;
using Pharmacy.Presentation.Helpers;

namespace Pharmacy.Presentation.TorsaTro.Views
{
    /// <summary>
    /// Detail of an electronic refill authorization request (eRAR); its comment input is shown
    /// in the InputCommentRegion with the detail's own comment view model.
    /// </summary>
    public partial class ErarDetailView : UserControl
    {
        public ErarDetailView()
        {
            DataContext = ViewModelCreator.TryCreateByInterface<IErarDetailViewModel>();
            InitializeComponent();
        }
    }
}
