using Infrastructure.WPF.ViewModelService;
using Pharmacy.DataContract.Prescription;
using Pharmacy.Presentation.Container.Interface;
using Pharmacy.Presentation.ViewModelService.Navigation;

namespace Pharmacy.Presentation.ViewModel.Interface
{
    /// <summary>
    /// Interface that defines the IGroupBatchMedicationAdministrationRecordParametersViewModel.
    /// </summary>
    public interface IGroupBatchMedicationAdministrationRecordParametersViewModel : IContainerViewModel, ILanguageAware, INavigationService
    {
        /// <summary>
        /// Set the MedicationAdministrationRecordParametersData data.
        /// </summary>
        /// <param name="dataContract">Parameters as a MedicationAdministrationRecordParametersDataContract</param>
        void SetGroupBatchMedicationAdministrationRecordParametersData(MedicationAdministrationRecordParametersDataContract dataContract);

        /// <summary>
        /// Check if data is completely filled.
        /// </summary>
        bool GetIsAllMandatoryInfoFilledOut();

        /// <summary>
        /// Refresh Is Required Field Visible property.
        /// </summary>
        /// <param name="isRequiredFieldVisible">Flag to indicate if required field should be visible.</param>
        void RefreshGroupRaisePropertyChangedIsRequiredFieldVisible(bool isRequiredFieldVisible);

        /// <summary>
        /// Gets the view model MedicationAdministrationRecordParameters
        /// </summary>
        /// <returns>(MedicationAdministrationRecordParametersDataContract) Retrieve medication administration record parameters.</returns>
        MedicationAdministrationRecordParametersDataContract RefreshGroupGetMedicationAdministrationRecordParameters();
    }
}
