using Pharmacy.DataContract.Prescription;
using Pharmacy.Presentation.ViewModelService.Persistence;

namespace Pharmacy.Presentation.Container.Interface.Prescription
{
    /// <summary>
    /// Interface for prescription third paty settings grid view model
    /// </summary>
    public interface IPrescriptionThirdPartySettingsGridViewModel : IThirdPartySettingsGridViewModel,
        IPersistenceService<ThirdPartySpecialConsiderationDataContract[]>, IContainerViewModel
    {
        /// <summary>
        /// Gets or sets the current prescription.
        /// </summary>
        /// <value>
        /// The current prescription.
        /// </value>
        PrescriptionDataContext CurrentPrescription { get; set; }
    }
}
