

/*
 * Code-behind whose constructor only loads the view's XAML-defined layout.
 */
namespace Pharmacy.Presentation.Module.Patient.Views
{
    public partial class CompliancePackLayoutView
    {
        public CompliancePackLayoutView()
        {
            InitializeComponent();
        }
    }
}
