/*
 * Checks a chosen prescription status date against the prescription's last pickup date, or against
 * its written date when there is no pickup, and overrides only this validation from
 * PrescriptionStatusChangeViewModel. The outcome is stored in the error message and visibility
 * properties, which are then raised for bindings.
 */
using Pharmacy.Presentation.Module.Prescription.Controllers;
using Pharmacy.Presentation.Module.Prescription.Controllers.Interfaces;
using Pharmacy.Presentation.ViewModelService.Converter;
using System;
using System.ComponentModel;

namespace Pharmacy.Presentation.Module.Prescription.ViewModels
{
    [TypeConverter(typeof(ViewModelConverter<PrescriptionStatusChangeViewModelAB, Pharmacy.Presentation.Container.Interface.Prescription.IPrescriptionStatusChangeViewModel>))]
    public class PrescriptionStatusChangeViewModelAB : PrescriptionStatusChangeViewModel
    {
        public PrescriptionStatusChangeViewModelAB(Func<IPrescriptionStatusChangeController> controller)
            : base(controller)
        {
        }

        /// <summary>
        /// Returns true when the date is valid, and a null date clears any earlier error and
        /// passes. Only calendar days are compared, so 17:00 on the pickup day passes against an
        /// 08:00 pickup.
        /// </summary>
        protected override bool ValidateRxStatusDate(DateTime? statusDate)
        {
            StatusDateErrorMessageVisible = false;
            StatusDateErrorMessage = String.Empty;
            if (statusDate.HasValue)
            {
                DateTime rxStatusDate = statusDate.Value.Date;
                // When a pickup date exists, the written date is never checked.
                if (PrescriptionLastPickupDateTime.HasValue)
                {
                    DateTime prescriptionLastPickupDate = PrescriptionLastPickupDateTime.Value.Date;
                    if (rxStatusDate < prescriptionLastPickupDate)
                        StatusDateErrorMessage = Prescription.Resources.Global.StatusDateEarlierThanLastPickupDate;
                }
                else if (PrescriptionWrittenDateTime.HasValue)
                {
                    DateTime prescriptionWrittenDate = PrescriptionWrittenDateTime.Value.Date;
                    if (rxStatusDate < prescriptionWrittenDate)
                        StatusDateErrorMessage = Prescription.Resources.Global.StatusDateCantBeBeforePrescriptionWrittenDate;
                }

                if (!String.IsNullOrEmpty(StatusDateErrorMessage))
                    StatusDateErrorMessageVisible = true;
            }
            // Both notifications are raised on every path, so a cleared error also disappears from
            // the view.
            RaisePropertyChanged(() => StatusDateErrorMessage);
            RaisePropertyChanged(() => StatusDateErrorMessageVisible);
            return !StatusDateErrorMessageVisible;
        }
    }
}
