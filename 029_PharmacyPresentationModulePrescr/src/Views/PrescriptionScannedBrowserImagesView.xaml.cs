using System.Windows;

namespace Pharmacy.Presentation.Module.Prescription.Views
{
    /// <summary>
    /// Interaction logic for PrescriptionScannedBrowserImagesView.xaml
    /// </summary>
    public partial class PrescriptionScannedBrowserImagesView
    {
        /// <summary>
        /// Initializes a new instance of the PrescriptionScannedBrowserImagesView class.
        /// </summary>
        public PrescriptionScannedBrowserImagesView()
        {
            // Only loads the XAML; this view defines no handlers or state of its own.
            InitializeComponent();
        }
    }
}
