/*
 * Constructs the view by loading its markup-defined components.
 */
namespace Pharmacy.Presentation.Views
{
    public partial class HistoryDipensesViewQC
    {
        public HistoryDipensesViewQC()
        {
            InitializeComponent();
        }
    }
}
