/*
 * Produces the display text for a prescription's remaining refills: an empty string, the
 * non-renewable label, the stop date, or a formatted refill count with quantity and medication
 * form. The PrescriptionDataContext overloads convert their input to
 * PrescriptionServiceDataContract through one shared static converter and forward it. Every
 * overload ends in the full overload with the out flag. That overload runs its checks in a fixed
 * order, and the first one that matches returns. Along the way it sets the out flag that reports
 * whether a complete transfer out applies.
 */
using System;
using Infrastructure.Common;
using Infrastructure.Common.Helpers;
using Infrastructure.DataContract.Enum;
using Pharmacy.DataContract.Converter;
using Pharmacy.DataContract.Prescription;
using Pharmacy.DataContract.Prescription.Enum;

namespace Pharmacy.Common.Helper
{
    /// <summary>
    /// Helper for Refills Remaining.
    /// </summary>
    public static class RefillsRemainingHelper
    {
        /// <summary>
        /// Converter used to fetch the PrescriptionServiceDataContract.
        /// </summary>
        private static readonly PrescriptionDataContextConverter Converter = new();

        /// <summary>
        /// Calculates RefillsRemaining which can be reprsented as a date (for StopRefills) or as an integer.
        /// </summary>
        public static string RefillsRemaining(PrescriptionDataContext prescriptionDataContext)
        {
            // The as cast yields null if the converter returns another type, and the full overload
            // then returns an empty string.
            return RefillsRemaining(Converter.ConvertTo(prescriptionDataContext, typeof(PrescriptionServiceDataContract)) as
                PrescriptionServiceDataContract);
        }

        /// <summary>
        /// Calculates RefillsRemaining which can be reprsented as a date (for StopRefills) or as an integer.
        /// </summary>
        public static string RefillsRemaining(PrescriptionDataContext prescriptionDataContext, out bool isCompleteTransferOut, bool isInTransferOutPrescriptionWorkflow = false)
        {
            // The out flag and the workflow switch pass straight through to the full overload.
            return RefillsRemaining(Converter.ConvertTo(prescriptionDataContext, typeof(PrescriptionServiceDataContract)) as
                PrescriptionServiceDataContract, out isCompleteTransferOut, isInTransferOutPrescriptionWorkflow);
        }

        /// <summary>
        /// Calculates RefillsRemaining which can be reprsented as a date (for StopRefills) or as an integer.
        /// </summary>
        public static string RefillsRemaining(PrescriptionServiceDataContract prescriptionService)
        {
            // The flag is thrown away, so callers of this overload get only the text.
            var isCompleteTransferOut = false;

            return RefillsRemaining(prescriptionService, out isCompleteTransferOut);
        }

        /// <summary>
        /// Calculates RefillsRemaining which can be reprsented as a date (for StopRefills) or as an integer.
        /// </summary>
        public static string RefillsRemaining(PrescriptionServiceDataContract prescriptionService, out bool isCompleteTransferOut, bool isInTransferOutPrescriptionWorkflow = false)
        {
            // A TransferredInQty equal to this value is treated at the stop-date check like a
            // missing refill count, so only the stop date is shown.
            const int invalidNumber = -1;
            isCompleteTransferOut = false;

            // Null input yields empty text with the flag left false.
            if (prescriptionService == null)
            {
                return string.Empty;
            }

            // Any DisPrescriptionSpecific counts as completely transferred out and shows nothing.
            // This check runs before the date checks, so it wins even when the stop date has
            // passed.
            if (prescriptionService.PrescriptionSpecific.DisPrescriptionSpecific != null)
            {
                isCompleteTransferOut = true;
                return string.Empty;
            }

            // Check: if the prescription is for TransferOut we do not have to get refills remaining and check only the start and stop dates for making a prescription renewable.
            if (prescriptionService.IsTransferOut() && prescriptionService.PrescriptionSpecific.CompleteTransferOutDate != null &&
                prescriptionService.PrescriptionSpecific.CompleteTransferOutDate.Value.Date <= prescriptionService.PrescriptionSpecific.Transfer.TransferDate.Date)
            {
                // Reached when a transfer-out prescription was completed on or before its transfer
                // date. Only date parts are compared, so a completion on the same day matches.
                isCompleteTransferOut = true;
                return Infrastructure.Common.Resources.Global.NonRenewable;
            }

            // The stop date must be strictly before today's local date, so a stop date equal to
            // today still passes this check.
            if (prescriptionService.PrescriptionSpecific.StopDate != null && prescriptionService.PrescriptionSpecific.StopDate.Value.Date < DateTime.Now.Date)
            {
                // Here the flag only mirrors whether a complete transfer out date exists, whatever
                // its relation to the transfer date.
                isCompleteTransferOut = prescriptionService.PrescriptionSpecific.CompleteTransferOutDate != null;
                return Infrastructure.Common.Resources.Global.NonRenewable;
            }

            // Because && binds tighter than ||, this matches either no remaining quantity, or a
            // complete transfer out date together with a missing service date or one later than
            // that completion.
            if (prescriptionService.RemainingQty(isInTransferOutPrescriptionWorkflow) <= 0 || prescriptionService.PrescriptionSpecific.CompleteTransferOutDate != null &&
                (prescriptionService.PrescriptionServiceSpecific.ServiceDate == null ||
                 (prescriptionService.PrescriptionSpecific.CompleteTransferOutDate.Value.Date <
                  prescriptionService.PrescriptionServiceSpecific.ServiceDate.Value.Date)))
            {
                isCompleteTransferOut = prescriptionService.PrescriptionSpecific.CompleteTransferOutDate != null;
                return Infrastructure.Common.Resources.Global.NonRenewable;
            }

            // Every path below reports false, including ones that return an empty string.
            isCompleteTransferOut = false;

            // Only the stop date is shown when there is no refill count and no transferred-in
            // quantity, or when the transferred-in quantity is the invalid value.
            if (prescriptionService.PrescriptionSpecific.StopDate != null && ((prescriptionService.PrescriptionSpecific.NumberOfRefills == null &&
                                                                               prescriptionService.PrescriptionSpecific.TransferredInQty == null) ||
                                                                              prescriptionService.PrescriptionSpecific.TransferredInQty == invalidNumber))
            {
                // The "d" format is the current culture's short date pattern.
                return prescriptionService.PrescriptionSpecific.StopDate.Value.ToString("d");
            }

            // Both values are nullable. If either is null, the block below is skipped and the
            // method ends with empty text.
            var qtyPrescribed = prescriptionService.QtyPrescribedNullable();
            var quantityTotalIssued = prescriptionService.QuantityTotalIssuedNullable();

            if (prescriptionService.RemainingQty(isInTransferOutPrescriptionWorkflow) > 0 && qtyPrescribed != null && quantityTotalIssued != null)
            {
                // The count comes from PrescriptionHelper.GetRefillsRemaining. The transfer date
                // is passed only for transfer-out prescriptions and is null otherwise, and the !
                // is backed by the null check above.
                var refillsRemaining =
                    PrescriptionHelper.GetRefillsRemaining(prescriptionService.IsDeferred(), prescriptionService.PrescriptionServiceSpecific.QtyIssued, qtyPrescribed!.Value,
                        prescriptionService.PrescriptionSpecific.NumberOfRefills, quantityTotalIssued,
                        prescriptionService.PrescriptionSpecific.TransferredInQty, prescriptionService.IsTransferOutAndNoOtherService(),
                        prescriptionService.PrescriptionSpecific.CompleteTransferOutDate, prescriptionService.PrescriptionServiceSpecific.ServiceDate,
                        prescriptionService.IsTransferOut() ? prescriptionService.PrescriptionSpecific.Transfer.TransferDate : (DateTime?)null,
                        prescriptionService.PrescriptionSpecific.ConversionSource);

                // A null count from the helper yields empty text rather than a formatted string.
                if (refillsRemaining == null)
                {
                    return string.Empty;
                }

                // For a transfer out with no other service, the prescribed quantity is shown
                // instead of the issued quantity.
                if (prescriptionService.IsTransferOutAndNoOtherService())
                {
                    return string.Format(Infrastructure.Common.Resources.Global.RemainingRefills, refillsRemaining, qtyPrescribed,
                        prescriptionService.Common.MedicationForm);
                }

                // The initial-therapy formats show the prescription's NumberOfRefills rather than
                // the computed count. InitialTherapy1 is tested first, so its format wins when
                // both flags are set.
                if (prescriptionService.PrescriptionServiceSpecific.SpecialFlag.HasFlag(SpecialFlag.InitialTherapy1))
                {
                    return string.Format(Infrastructure.Common.Resources.Global.RemainingRefillsInitialTherapy1,
                        prescriptionService.PrescriptionSpecific.NumberOfRefills, qtyPrescribed,
                        prescriptionService.Common.MedicationForm);
                }

                if (prescriptionService.PrescriptionServiceSpecific.SpecialFlag.HasFlag(SpecialFlag.InitialTherapy2))
                {
                    return string.Format(Infrastructure.Common.Resources.Global.RemainingRefillsInitialTherapy2,
                        prescriptionService.PrescriptionSpecific.NumberOfRefills, qtyPrescribed,
                        prescriptionService.Common.MedicationForm);
                }

                var qtyIssued = prescriptionService.PrescriptionServiceSpecific.QtyIssued;

                // Deferred prescriptions show the prescribed quantity, and others show the smaller
                // of remaining and issued quantity. For example, with 20 remaining and 30 issued,
                // 20 is shown.
                var qtyRemainingBeforeApplyingExistedProductWaste = prescriptionService.IsDeferred()
                    ? qtyPrescribed
                    : (prescriptionService.RemainingQty(isInTransferOutPrescriptionWorkflow) < qtyIssued)
                        ? prescriptionService.RemainingQty(isInTransferOutPrescriptionWorkflow)
                        : qtyIssued;

                // GetValueOrDefault turns a null quantity into 0 before it is formatted.
                return string.Format(Infrastructure.Common.Resources.Global.RemainingRefills, refillsRemaining, qtyRemainingBeforeApplyingExistedProductWaste.GetValueOrDefault().ToStringNoScientificNotation(), prescriptionService.Common.MedicationForm);
            }

            // Reached when the prescribed or total issued quantity is null.
            return string.Empty;
        }
    }
}
