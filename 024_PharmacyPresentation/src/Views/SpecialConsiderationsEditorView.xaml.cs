using System.Windows.Controls;

namespace Pharmacy.Presentation.Views
{
    /// <summary>
    /// Special considerations (claim codes) of a prescription; its DataContext comes from the parent.
    /// </summary>
    public partial class SpecialConsiderationsEditorView : UserControl
    {
        public SpecialConsiderationsEditorView()
        {
            InitializeComponent();
        }
    }
}
