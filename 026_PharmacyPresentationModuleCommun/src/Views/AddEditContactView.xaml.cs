using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.Module.Communications.ViewModels;
using System.Windows.Controls;

namespace Pharmacy.Presentation.Module.Communications.Views
{
    /// <summary>
    /// The popup where a personal contact is added or edited.
    /// </summary>
    public partial class AddEditContactView : UserControl
    {
        public AddEditContactView()
        {
            InitializeComponent();
            DataContext = ViewModelCreator.TryCreateWithModelFactory<AddEditContactViewModel>();
        }
    }
}
