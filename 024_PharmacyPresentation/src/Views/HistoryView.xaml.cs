using System.Windows.Controls;

namespace Pharmacy.Presentation.Views
{
    /// <summary>
    /// Interaction logic for HistoryView.xaml
    /// </summary>
    public partial class HistoryView : UserControl
    {
        public HistoryView()
        {
            // InitializeComponent loads the XAML; named elements are null before it runs.
            InitializeComponent();
        }
    }
}
