using System.Windows.Controls;

namespace Pharmacy.Presentation.Views
{
    /// <summary>
    /// Notes of an item; its DataContext (an INoteGridViewModel) comes from the parent.
    /// </summary>
    public partial class NoteGridView : UserControl
    {
        public NoteGridView()
        {
            InitializeComponent();
        }
    }
}
