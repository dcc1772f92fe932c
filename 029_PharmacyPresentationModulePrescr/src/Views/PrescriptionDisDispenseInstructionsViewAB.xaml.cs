/*
 * Code-behind that only builds this WPF view from its paired XAML markup.
 */
namespace Pharmacy.Presentation.Module.Prescription.Views
{
    /// <summary>
    /// Interaction logic for PrescriptionDisDispenseInstructionsViewAB.xaml
    /// </summary>
    public partial class PrescriptionDisDispenseInstructionsViewAB
    {
        public PrescriptionDisDispenseInstructionsViewAB()
        {
            // Loads the XAML markup; without this call the view stays empty.
            InitializeComponent();
        }
    }
}
