using System.Windows.Controls;

namespace Pharmacy.Presentation.Module.Note.Views
{
    /// <summary>
    /// The note editor, bound through the NoteEditor of the note browser it sits in.
    /// </summary>
    public partial class NoteEditorView : UserControl
    {
        public NoteEditorView()
        {
            InitializeComponent();
        }
    }
}
