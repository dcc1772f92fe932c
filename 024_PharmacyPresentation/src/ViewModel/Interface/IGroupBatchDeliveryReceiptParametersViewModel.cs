/*
 * Delivery receipt parameters panel within a group batch. It loads a delivery form data contract
 * and checks mandatory fields. It takes a required-field visibility flag and returns the
 * parameters through GetDeliveryFormParametersDataContract.
 */
using System.Windows.Controls;
using Pharmacy.DataContract.Prescription;
using Pharmacy.Presentation.Container.Interface;

namespace Pharmacy.Presentation.ViewModel.Interface
{
    public interface IGroupBatchDeliveryReceiptParametersViewModel : 
        IContainerViewModel
    {
        DeliveryFormParametersDataContract
            GetDeliveryFormParametersDataContract();

        bool GetIsAllMandatoryInfoFilledOut();

        void SetGroupBatchDeliveryReceiptParametersData(
            DeliveryFormParametersDataContract dataContract);

        void RefreshGroupRaisePropertyChangedIsRequiredFieldVisible(
            bool isRequiredVisible);
    }
}
