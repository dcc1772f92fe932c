using System.Windows.Controls;


namespace Pharmacy.Presentation.Module.Patient.Views
{
    /// <summary>
    /// Defines a view for presenting the differences in patient demographic data for two versions of the same "disconnected" patient.
    /// </summary>
    public partial class PatientSyncDisDemographicView : UserControl
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="PatientSyncDisDemographicView"/> class.
        /// </summary>
        public PatientSyncDisDemographicView()
        {
            InitializeComponent();
            // Each time the view is loaded, the difference list is scrolled back to the top, so a
            // reused view never opens partway down a previous list.
            Loaded += (s, e) => ScrollViewer.ScrollToHome();
        }
    }
}
