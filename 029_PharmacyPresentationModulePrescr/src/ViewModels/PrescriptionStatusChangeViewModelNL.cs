/*
 * Validates the status date entered in the prescription status-change view model and replaces only
 * ValidateRxStatusDate of PrescriptionStatusChangeViewModel. The date must not fall before the
 * last pickup date, or before the written date if the prescription has no pickup. Any resulting
 * error is kept in StatusDateErrorMessage and its visibility flag, and both are then announced to
 * bindings.
 */
using Pharmacy.Presentation.Module.Prescription.Controllers;
using Pharmacy.Presentation.Module.Prescription.Controllers.Interfaces;
using Pharmacy.Presentation.ViewModelService.Converter;
using System;
using System.ComponentModel;

namespace Pharmacy.Presentation.Module.Prescription.ViewModels
{
    [TypeConverter(typeof(ViewModelConverter<PrescriptionStatusChangeViewModelNL, Pharmacy.Presentation.Container.Interface.Prescription.IPrescriptionStatusChangeViewModel>))]
    public class PrescriptionStatusChangeViewModelNL : PrescriptionStatusChangeViewModel
    {
        public PrescriptionStatusChangeViewModelNL(Func<IPrescriptionStatusChangeController> controller)
            : base(controller)
        {
        }

        /// <summary>
        /// Starts by clearing the error, so a null date, or a date that passes, returns true with
        /// nothing shown. Time of day is dropped on both sides before comparing.
        /// </summary>
        protected override bool ValidateRxStatusDate(DateTime? statusDate)
        {
            StatusDateErrorMessageVisible = false;
            StatusDateErrorMessage = String.Empty;
            if (statusDate.HasValue)
            {
                DateTime rxStatusDate = statusDate.Value.Date;
                // The pickup date is preferred over the written date, and only one of them is ever
                // compared.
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
            RaisePropertyChanged(() => StatusDateErrorMessage);
            RaisePropertyChanged(() => StatusDateErrorMessageVisible);
            return !StatusDateErrorMessageVisible;
        }
    }
}
