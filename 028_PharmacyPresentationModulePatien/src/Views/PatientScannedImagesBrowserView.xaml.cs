namespace Pharmacy.Presentation.Module.Patient.Views
{
    using System.Diagnostics.CodeAnalysis;
    using System.Windows.Controls;

    /// <summary> Code-Behind for PatientScannedImagesBrowserView XAML</summary>
    public partial class PatientScannedImagesBrowserView 
    {
        /// <summary> Constructor </summary>
        public PatientScannedImagesBrowserView()
        {
            // Loads the markup; the view adds no behaviour of its own beyond it.
            this.InitializeComponent();
        }
    }
}
