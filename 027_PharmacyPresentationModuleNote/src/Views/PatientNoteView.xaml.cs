using System.Windows.Controls;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.Module.Note.ContainerViewModels;

namespace Pharmacy.Presentation.Module.Note.Views
{
    /// <summary>
    /// The patient note browser with its editor.
    /// </summary>
    public partial class PatientNoteView : UserControl
    {
        public PatientNoteView()
        {
            InitializeComponent();
            DataContext = ViewModelCreator.TryCreate<PatientNoteViewModel>();
        }
    }
}
