/*
 * Code-behind with no logic of its own; the paired XAML defines everything shown.
 */
namespace Pharmacy.Presentation.Module.Prescription.Views
{
    /// <summary>
    /// Interaction logic for PrescriptionDisDispenseInstructionsViewNL.xaml
    /// </summary>
    public partial class PrescriptionDisDispenseInstructionsViewNL
    {
        public PrescriptionDisDispenseInstructionsViewNL()
        {
            // Must run in the constructor so named XAML elements exist before use.
            InitializeComponent();
        }
    }
}
