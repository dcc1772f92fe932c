using System.Windows.Controls;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.Module.Note.ContainerViewModels;

namespace Pharmacy.Presentation.Module.Note.Views
{
    /// <summary>
    /// The prescription note browser with its editor.
    /// </summary>
    public partial class PrescriptionNoteView : UserControl
    {
        public PrescriptionNoteView()
        {
            InitializeComponent();
            DataContext = ViewModelCreator.TryCreate<PrescriptionNoteViewModel>();
        }
    }
}
