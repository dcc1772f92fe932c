/*
 * Adapts the prescription status-change view model: the prescriber stays editable, the release
 * option is hidden, and saving is relaxed when no prescription id is held outside batch mode.
 * Status-date checks add a future-date rule and convert stored dates to local time.
 */
using Pharmacy.Presentation.Module.Prescription.Controllers;
using Pharmacy.Presentation.Module.Prescription.Controllers.Interfaces;
using Pharmacy.Presentation.ViewModelService.Converter;
using System;
using System.ComponentModel;

namespace Pharmacy.Presentation.Module.Prescription.ViewModels
{
    [TypeConverter(typeof(ViewModelConverter<PrescriptionStatusChangeViewModelQC, Pharmacy.Presentation.Container.Interface.Prescription.IPrescriptionStatusChangeViewModel>))]
    public class PrescriptionStatusChangeViewModelQC : PrescriptionStatusChangeViewModel
    {
        public PrescriptionStatusChangeViewModelQC(Func<IPrescriptionStatusChangeController> controller)
            : base(controller)
        {
        }

        public override bool IsPrescriberEnable
        {
            get { return true; }
        }

        public override bool IsRxStatusReleaseVisible
        {
            get { return false; }
        }

        /// <summary>
        /// Without a _prescriptionUniqueId and outside batch mode, saving is allowed at once and
        /// the base class's rules are skipped; otherwise the base rules decide.
        /// </summary>
        protected override bool CanSaveExecute()
        {
            if (!_prescriptionUniqueId.HasValue && !IsBatch)
                return true;
            else
                return base.CanSaveExecute();
        }

        protected override bool ValidateRxStatusDate(DateTime? statusDate)
        {
            StatusDateErrorMessageVisible = false;
            StatusDateErrorMessage = String.Empty;

            // In batch mode the date is never checked, so the method clears the error and returns
            // true.
            if (!IsBatch && statusDate.HasValue)
            {
                DateTime rxStatusDate = statusDate.Value.Date;
                // The date is compared with today's local date. A future date stops further
                // checks, so the pickup and written dates are ignored in that case.
                if (rxStatusDate > DateTime.Now.Date)
                    StatusDateErrorMessage = Prescription.Resources.Global.StatusDateCantBeInFuture;
                else if (PrescriptionLastPickupDateTime.HasValue)
                {
                    // ToLocalTime treats a value of unspecified kind as UTC, so a stored 23:30 UTC
                    // pickup can fall on the next local day east of UTC before .Date is taken.
                    DateTime prescriptionLastPickupDate = PrescriptionLastPickupDateTime.Value.ToLocalTime().Date;
                    if (rxStatusDate < prescriptionLastPickupDate)
                        StatusDateErrorMessage = Prescription.Resources.Global.StatusDateEarlierThanLastPickupDate;
                }
                else if (PrescriptionWrittenDateTime.HasValue)
                {
                    DateTime prescriptionWrittenDate = PrescriptionWrittenDateTime.Value.ToLocalTime().Date;
                    if (rxStatusDate < prescriptionWrittenDate)
                        StatusDateErrorMessage = Prescription.Resources.Global.StatusDateCantBeBeforePrescriptionWrittenDate;
                }

                if (!String.IsNullOrEmpty(StatusDateErrorMessage))
                    StatusDateErrorMessageVisible = true;
            }
            RaisePropertyChanged(() => StatusDateErrorMessage);
            RaisePropertyChanged(() => StatusDateErrorMessageVisible);
            return !StatusDateErrorMessageVisible;
        }
    }
}
