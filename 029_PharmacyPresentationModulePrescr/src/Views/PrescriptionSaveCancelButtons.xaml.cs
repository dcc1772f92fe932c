using Microsoft.Practices.Prism.Regions;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.Module.Prescription.ViewModels;

namespace Pharmacy.Presentation.Module.Prescription.Views
{
    /// <summary>
    /// Interaction logic for PrescriptionSaveCancelButtons.xaml
    /// </summary>
    public partial class PrescriptionSaveCancelButtons : IRegionMemberLifetime
    {
        public PrescriptionSaveCancelButtons()
        {
            InitializeComponent();
            // The data context may be null if creation fails.
            DataContext = ViewModelCreator.TryCreate<PrescriptionSaveCancelButtonsViewModel>();
        }

        ///<summary>
        /// Gets whether the presenter should be kept alive
        ///</summary>
        public bool KeepAlive
        {
            // Returning true keeps this view alive in its Prism region after navigating away, so
            // the same buttons and view model are reused.
            get { return true; }
        }
    }
}
