using System.Windows;
using System.Windows.Controls;

namespace Pharmacy.Presentation.Module.Prescription.Views
{
    /// <summary>
    /// Interaction logic for PrescriptionStakeholderView.xaml
    /// </summary>
    public partial class PrescriptionStakeholderView : UserControl
    {
        /// <summary>
        /// Default constructor.
        /// </summary>
        public PrescriptionStakeholderView()
        {
            // Loads the XAML; the named grid and popup fields stay null until this runs.
            InitializeComponent();
        }
    }
}
