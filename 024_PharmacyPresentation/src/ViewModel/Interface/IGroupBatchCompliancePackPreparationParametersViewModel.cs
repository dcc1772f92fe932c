/*
 * Compliance pack preparation parameters panel within a group batch. It loads a data contract in
 * and reports whether all mandatory fields are filled. It takes a required-field visibility flag
 * and hands the parameters back as a data contract.
 */
using Pharmacy.DataContract.Prescription;
using Pharmacy.Presentation.Container.Interface;
using System;

namespace Pharmacy.Presentation.ViewModel.Interface
{
    public interface IGroupBatchCompliancePackPreparationParametersViewModel :
        IContainerViewModel
    {
        void SetGroupBatchCompliancePackPreparationParametersData(
            CompliancePackPreparationParametersDataContract dataContract);

        Boolean GetIsAllMandatoryInfoFilledOut();

        void RefreshGroupRaisePropertyChangedIsRequiredFieldVisible(
            Boolean isRequiredFieldVisible);

        CompliancePackPreparationParametersDataContract
            RefreshGroupGetCompliancePackPreparationParameters();
    }
}
