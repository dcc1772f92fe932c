using System.Windows.Controls;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.Module.Patient.ViewModels;

namespace Pharmacy.Presentation.Module.Patient.Views
{
    /// <summary>
    /// The detail of one care plan note, shown in the care plan note screen's detail region.
    /// </summary>
    public partial class PatientCarePlanNoteDetailView : UserControl
    {
        public PatientCarePlanNoteDetailView()
        {
            InitializeComponent();
            var viewModel = ViewModelCreator.TryCreate<PatientCarePlanNoteDetailViewModel>();
            DataContext = viewModel;
            if (viewModel != null)
            {
                viewModel.NoteFocusRequested += (sender, e) => NoteText.Focus();
            }
        }
    }
}
