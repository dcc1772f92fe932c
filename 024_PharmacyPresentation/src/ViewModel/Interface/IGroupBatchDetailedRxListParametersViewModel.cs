/*
 * Detailed Rx list parameters panel within a group batch. It loads a data contract, reports
 * whether all mandatory fields are filled, and takes a required-field visibility flag. It returns
 * the current parameters as a data contract.
 */
using System;
using Pharmacy.DataContract.Prescription;
using Pharmacy.Presentation.Container.Interface;

namespace Pharmacy.Presentation.ViewModel.Interface
{
    public interface IGroupBatchDetailedRxListParametersViewModel : 
        IContainerViewModel
    {
        void SetGroupBatchDetailedRxListParametersData(
            DetailedRxListParametersDataContract dataContract);

        Boolean GetIsAllMandatoryInfoFilledOut();

        void RefreshGroupRaisePropertyChangedIsRequiredFieldVisible(
            Boolean isRequiredFieldVisible);

        DetailedRxListParametersDataContract
            RefreshGroupGetDetailedRxListParameters();
    }
}
