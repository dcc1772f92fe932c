/*
 * Code-behind of a WPF user control; this partial class joins the code generated from the XAML
 * that declares its elements.
 */
using System.Windows.Controls;
using Pharmacy.Presentation.ViewModels;

namespace Pharmacy.Presentation.Module.Prescription.Views
{
    /// <summary>
    /// Interaction logic for PrescriptionAdminServPalliativeCareClientSupportView.xaml
    /// </summary>
    public partial class PrescriptionAdminServPalliativeCareClientSupportView: UserControl
    {
        public PrescriptionAdminServPalliativeCareClientSupportView()
        {
            // Loads the compiled markup and assigns the named element fields.
            InitializeComponent();
        }
    }
}
