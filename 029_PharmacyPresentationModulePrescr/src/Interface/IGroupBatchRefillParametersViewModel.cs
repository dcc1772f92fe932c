/*
 * Declares the disposable view model for group batch refill parameters. Data goes in through the
 * setter and is read back through the getter, and mandatory fields can be checked.
 */
using System;
using Pharmacy.DataContract.Group;
using Pharmacy.Presentation.Container.Interface;

namespace Pharmacy.Presentation.Module.Prescription.Interface
{
    public interface IGroupBatchRefillParametersViewModel : IContainerViewModel, IDisposable
    {
        void SetGroupBatchRefillParametersData(DisplayGroupBatchRefillParametersDataContract dataContract);
        Boolean GetIsAllMandatoryInfoFilledOut();
        void RefreshGroupRaisePropertyChangedIsRequiredFieldVisible(bool parameter);
        DisplayGroupBatchRefillParametersDataContract RefreshGroupGetBatchRefillParameters();
    }
}
