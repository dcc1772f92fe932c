using Pharmacy.DataContract.Claim;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.Module.Prescription.ViewModels;

namespace Pharmacy.Presentation.Module.Prescription.Views
{
    /// <summary>
    /// Read-only window showing one claim response (opened by PrescriptionViewManager).
    /// </summary>
    public partial class CommunicationPreviewResponseView
    {
        public CommunicationPreviewResponseView()
        {
            InitializeComponent();
        }

        [global::Unity.InjectionConstructor]
        public CommunicationPreviewResponseView(ClaimResponseDataContract claimResponseDataContract)
        {
            InitializeComponent();
            DataContext = ViewModelCreator.TryCreate<CommunicationPreviewResponseViewModel>(new global::Unity.Resolution.DependencyOverride<ClaimResponseDataContract>(claimResponseDataContract));
        }

    }
}
