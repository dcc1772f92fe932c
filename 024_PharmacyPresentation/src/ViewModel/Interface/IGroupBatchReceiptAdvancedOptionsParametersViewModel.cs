using Infrastructure.WPF.ViewModelService;
using Pharmacy.DataContract.Prescription;
using Pharmacy.Presentation.Container.Interface;
using Pharmacy.Presentation.ViewModelService.Navigation;

namespace Pharmacy.Presentation.ViewModel.Interface
{
    /// <summary>
    /// Interface that defines the IGroupBatchReceiptAdvancedOptionsParametersViewModel.
    /// </summary>
    public interface IGroupBatchReceiptAdvancedOptionsParametersViewModel : IContainerViewModel, ILanguageAware, INavigationService
    {
        /// <summary>
        /// Set the GroupGetReceiptAdvancedOptionsParameters data.
        /// </summary>
        /// <param name="dataContract">Advanced parameters for print receipt.</param>
        void SetGroupBatchReceiptAdvancedOptionsParametersData(PrintReceiptAdvancedOptionParametersDataContract dataContract);

        /// <summary>
        /// Refreshes and gets the group print receipt advanced options parameters.
        /// </summary>
        /// <returns>(PrintReceiptAdvancedOptionParametersDataContract) Retrieve print receipt advanced options parameters to validate PrintReceipt options.</returns>
        PrintReceiptAdvancedOptionParametersDataContract RefreshGroupGetReceiptAdvancedOptionsParameters();

        /// <summary>
        /// Gets the is all mandatory information added out.
        /// </summary>
        bool GetIsAllMandatoryInfoFilledOut();

        /// <summary>
        /// Refreshes the group raise property changed is required field visible.
        /// </summary>
        /// <param name="parameter">if set to <c>true</c> [parameter].</param>
        void RefreshGroupRaisePropertyChangedIsRequiredFieldVisible(bool parameter);
    }
}
