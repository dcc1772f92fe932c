/*
 * Code-behind that only loads this view's XAML-defined layout.
 */
namespace Pharmacy.Presentation.Views
{
    public partial class DispensingOptionPatientGridView
    {
        public DispensingOptionPatientGridView()
        {
            InitializeComponent();
        }
    }
}
