using System.Windows.Controls;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.ViewModel.Interface;

namespace Pharmacy.Presentation.Views
{
    /// <summary>
    /// Quick creation of a product with its first pack.
    /// </summary>
    public partial class QuickProductCreationView : UserControl
    {
        public QuickProductCreationView()
        {
            DataContext = ViewModelCreator.TryCreateByInterface<IQuickProductCreationViewModel>();
            InitializeComponent();
        }
    }
}
