using System.Collections.Generic;
using Infrastructure.DataContract.CDM;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.Prescription;
using ThirdPartySpecialConsiderationDataContract = Pharmacy.DataContract.Prescription.ThirdPartySpecialConsiderationDataContract;
using Pharmacy.DataContract.ProfessionalService;
using Pharmacy.Presentation.ViewModelService.Persistence;

namespace Pharmacy.Presentation.Container.Interface.Professional
{
    /// <summary>
    /// Interface for clinical service third paty settings grid view model
    /// </summary>
    public interface IClinicalServiceThirdPartySettingsGridViewModel : IThirdPartySettingsGridViewModel,
        IPersistenceService<ThirdPartySpecialConsiderationDataContract[]>, IContainerViewModel
    {
        /// <summary>
        /// Gets or sets the current clinical service.
        /// </summary>
        /// <value>
        /// The current clinical service.
        /// </value>
        ProfessionalServiceDataContract CurrentClinicalService { get; set; }

        /// <summary>
        /// Loads the special consideration collection.
        /// </summary>
        /// <param name="thirdPartySpecialConsiderations">The third party special considerations.</param>
        void LoadSpecialConsiderationCollection(ThirdPartySpecialConsiderationDataContract[] thirdPartySpecialConsiderations);

        /// <summary>
        /// Gets the patient third parties.
        /// </summary>
        /// <value>
        /// The patient third parties.
        /// </value>
        Dictionary<PatientCardDataContract, ThirdPartyDataContract> PatientThirdParties { get; set; }
    }
}
