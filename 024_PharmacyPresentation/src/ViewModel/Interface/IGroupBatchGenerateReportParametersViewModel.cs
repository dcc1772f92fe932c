using Infrastructure.WPF.ViewModelService;
using Pharmacy.DataContract.Group;
using Pharmacy.Presentation.Container.Interface;
using Pharmacy.Presentation.ViewModelService.Navigation;

namespace Pharmacy.Presentation.ViewModel.Interface
{
    /// <summary>
    /// Interface that defines the IGroupBatchGenerateReportParametersViewModel.
    /// </summary>
    public interface IGroupBatchGenerateReportParametersViewModel : IContainerViewModel, ILanguageAware, INavigationService
    {
        /// <summary>
        /// Set the Group Batch Generate Report Parameters data.
        /// </summary> 
        void SetGroupBatchGenerateReportParametersData(DisplayBatchGenerateReportParamDataContract dataContract);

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
        /// Gets the generateReportParameters.
        /// </summary>
        /// <returns>NavigationResult for generateReportParameters.</returns>
        NavigationResult GroupGetGenerateReportParameters();

        /// <summary>
        /// Gets Selected Report Type
        /// </summary>
        Infrastructure.DataContract.Enum.ReportType? SelectedReportType { get; }
    }
}
