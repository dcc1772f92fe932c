using System.Windows.Controls;

namespace Pharmacy.Presentation.TorsaTro.Views
{
    /// <summary>
    /// Detail of an electronic refill authorization request (eRAR); it takes the detail view model
    /// of its host (the transaction screen's ErarDetailPanel, the eRAR popup window), which loads
    /// the request. Its comment input is shown in the InputCommentRegion with the detail's own
    /// comment view model.
    /// </summary>
    public partial class ErarDetailView : UserControl
    {
        public ErarDetailView()
        {
            InitializeComponent();
        }
    }
}
