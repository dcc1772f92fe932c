/*
 * Code-behind for a user control that builds its markup, then sets its data context from the view
 * model creator.
 */
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.Module.Communications.ViewModels;
using System.Windows.Controls;

namespace Pharmacy.Presentation.Module.Communications.Views
{
    public partial class CreateSrFaxAccountView : UserControl
    {
        public CreateSrFaxAccountView()
        {
            this.InitializeComponent();
            // Runs after InitializeComponent, so markup bindings resolve against it.
            this.DataContext = ViewModelCreator.TryCreate<CreateSrFaxAccountViewModel>();
        }
    }
}
