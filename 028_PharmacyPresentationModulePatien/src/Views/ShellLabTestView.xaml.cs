/*
 * Loads the lab test shell markup, then assigns a ShellLabTestViewModel from ViewModelCreator as
 * its data context.
 */
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.Module.Patient.CompositeViewModels;

namespace Pharmacy.Presentation.Module.Patient.Views
{
    public partial class ShellLabTestView
    {
        public ShellLabTestView()
        {
            InitializeComponent();
            DataContext = ViewModelCreator.TryCreate<ShellLabTestViewModel>();
        }
    }
}
