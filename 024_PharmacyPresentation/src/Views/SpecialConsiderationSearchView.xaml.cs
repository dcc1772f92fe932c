using System.Windows.Controls;

namespace Pharmacy.Presentation.Views
{
    /// <summary>
    /// Special consideration search box; its DataContext comes from the parent.
    /// </summary>
    public partial class SpecialConsiderationSearchView : UserControl
    {
        public SpecialConsiderationSearchView()
        {
            InitializeComponent();
        }
    }
}
