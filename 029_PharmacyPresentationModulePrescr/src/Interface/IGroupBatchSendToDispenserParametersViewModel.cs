/*
 * Declares the disposable view model for group batch send-to-dispenser parameters. Unlike the
 * refill version, its setter returns a bool; the getter reads the parameters back.
 */
using System;
using Pharmacy.DataContract.Group;
using Pharmacy.Presentation.Container.Interface;

namespace Pharmacy.Presentation.Module.Prescription.Interface
{
    public interface IGroupBatchSendToDispenserParametersViewModel : IContainerViewModel, IDisposable
    {
        Boolean SetGroupBatchSendToDispenserParametersData(DisplayBatchSendToDispenserParamDataContract dataContract);
        Boolean GetIsAllMandatoryInfoFilledOut();
        void RefreshGroupRaisePropertyChangedIsRequiredFieldVisible(bool parameter);
        DisplayBatchSendToDispenserParamDataContract RefreshGroupGetSendToDispenserParameters();
    }
}
