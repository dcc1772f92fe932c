/*
 * Code-behind for a user control that loads its markup, then binds it to a requested confirmation
 * view model.
 */
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.Module.Communications.ViewModels;
using System.Windows.Controls;

namespace Pharmacy.Presentation.Module.Communications.Views
{
    public partial class CreateSrFaxAccountConfirmationView : UserControl
    {
        public CreateSrFaxAccountConfirmationView()
        {
            this.InitializeComponent();
            // Runs after InitializeComponent so bindings resolve against it.
            this.DataContext = ViewModelCreator.TryCreate<CreateSrFaxAccountConfirmationViewModel>();
        }
    }
}
