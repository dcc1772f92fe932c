using System.Windows.Controls;

namespace Pharmacy.Presentation.Module.ProfessionalService.Views
{
    /// <summary>
    /// The tabs of a professional service (detail, other detail, scanned images, notes, history),
    /// bound to the service view model it inherits as its data context.
    /// </summary>
    public partial class ProfessionalServiceDetailView : UserControl
    {
        public ProfessionalServiceDetailView()
        {
            InitializeComponent();
        }
    }
}
