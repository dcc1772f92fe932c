/*
 * Lets a host initialize a status-change view model for a display mode, fill it with edit data and
 * parameters, or show a stored stop detail read-only.
 */
using Infrastructure.Common.Enums;
using Infrastructure.WPF.ViewModelService;
using Pharmacy.DataContract.Prescription;

namespace Pharmacy.Presentation.Container.Interface.Prescription
{
    public interface IPrescriptionStatusChangeViewModel : IContainerViewModel
    {
        void InitializePrescriptionStatusChangeData(DisplayModeEnum displayMode);

        void SetPrescriptionStatusChangeData(DisplayModeEnum displayMode, bool isEditMode, StatusChangeParams parameters);

        void ShowReadOnlyPrescriptionStatusChange(GetPrescriptionListStopDetailsDataContract statusChangeDetail);

        void ClearFields();

        /// <summary>
        /// Settable from outside, so callers can switch between batch and single handling.
        /// </summary>
        bool IsBatch { get; set; }
    }
}
