namespace Pharmacy.Presentation.Module.Prescription.Views
{
    /// <summary>
    /// Interaction logic for PrescriptionList.xaml.
    /// </summary>
    public partial class PrescriptionList
    {
        /// <summary>
        /// Initializes a new instance of the PrescriptionList class.
        /// </summary>
        public PrescriptionList()
        {
            // Only loads the XAML; no handlers or state live here.
            InitializeComponent();
        }
    }
}
