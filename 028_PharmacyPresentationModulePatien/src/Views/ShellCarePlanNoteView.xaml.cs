/*
 * Loads the care plan note shell markup, then sets a ShellCarePlanNoteViewModel from
 * ViewModelCreator as its data context.
 */
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.Module.Patient.CompositeViewModels;

namespace Pharmacy.Presentation.Module.Patient.Views
{
    public partial class ShellCarePlanNoteView
    {
        public ShellCarePlanNoteView()
        {
            InitializeComponent();
            DataContext = ViewModelCreator.TryCreate<ShellCarePlanNoteViewModel>();
        }
    }
}
