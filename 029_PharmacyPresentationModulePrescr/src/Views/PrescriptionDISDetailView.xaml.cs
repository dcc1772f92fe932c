/*
 * Code-behind for a WPF view whose layout lives in XAML.
 */
namespace Pharmacy.Presentation.Module.Prescription.Views
{
    public partial class PrescriptionDISDetailView 
    {

        public PrescriptionDISDetailView()
        {
            InitializeComponent();
        }

    }
}
