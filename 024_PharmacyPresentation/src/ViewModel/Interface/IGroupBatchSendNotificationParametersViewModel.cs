using Infrastructure.WPF.ViewModelService;
using Pharmacy.Presentation.Container.Interface;
using Pharmacy.Presentation.ViewModelService.Navigation;
using Pharmacy.DataContract.Group;

namespace Pharmacy.Presentation.ViewModel.Interface
{
    /// <summary>
    /// Interface that defines the IGroupBatchSendNotificationParametersViewModel.
    /// </summary>
    public interface IGroupBatchSendNotificationParametersViewModel : IContainerViewModel, ILanguageAware, INavigationService
    {
        /// <summary>
        /// Set the GroupBatchSendNotificationParameters data.
        /// </summary>
        /// <param name="dataContract">Retrieve previous Group Batch Send Notification parameters.</param>
        void SetGroupBatchSendNotificationParametersData(DisplayBatchSendNotificationParamDataContract dataContract);

        /// <summary>
        /// Check if data is completely filled.
        /// </summary>
        bool GetIsAllMandatoryInfoFilledOut();

        /// <summary>
        /// Gets the GroupBatchSendNotificationParameters.
        /// </summary>
        DisplayBatchSendNotificationParamDataContract GetBatchSendNotificationParameters();

        /// <summary>
        /// Refresh Is Required Field Visible property.
        /// </summary>
        /// <param name="isRequiredFieldVisible">Flag to indicate if required field should be visible.</param>
        void RefreshGroupRaisePropertyChangedIsRequiredFieldVisible(bool isRequiredFieldVisible);

    }
}
