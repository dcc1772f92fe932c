/*
 * Code-behind for a user control whose constructor only loads the XAML-defined content; it holds
 * no state and handles no events itself.
 */
using System.Windows.Controls;
using Pharmacy.DataContract;

namespace Pharmacy.Presentation.Module.Prescription.Views
{
    /// <summary>
    /// Interaction logic for PrescriptionPharmaNetComplInfoViewNL.xaml
    /// </summary>
    public partial class PrescriptionPharmaNetComplInfoViewNL : UserControl
    {
        public PrescriptionPharmaNetComplInfoViewNL()
        {
            InitializeComponent();
        }
    }
}
