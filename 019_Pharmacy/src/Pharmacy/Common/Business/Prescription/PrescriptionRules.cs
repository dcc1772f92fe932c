/*
 * Derives display and eligibility values for prescriptions: remaining days, remaining refills and
 * a RenewableState. On the summary path, AddCalculateFieldValues fills RemainingDays,
 * RemainingDaysBasedOnNextRefillDate and RemainingRefills only where they are not already set. It
 * then computes RenewableState from those values, so RemainingRefills must be assigned before the
 * private GetRenewableState reads it. The public GetRenewableState overload runs the same decision
 * chain directly on a full PrescriptionServiceDataContract, reads the due date from its claim
 * results and also reports a next refill date. Most date checks convert UTC values to the given
 * time zone and compare calendar dates.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Infrastructure.Common.Helpers;
using Infrastructure.DataContract.Enum;
using Pharmacy.Common.Helper;
using Pharmacy.DataContract.DIS;
using Pharmacy.DataContract.Prescription;

namespace Pharmacy.Common.Business.Prescription
{
    public static class PrescriptionRules
    {
        /// <summary>
        /// Fills each summary in turn and, if foreachAction is given, runs it on that summary right
        /// after its fields are calculated.
        /// </summary>
        public static void AddCalculateFieldValues(
            IEnumerable<PrescriptionServiceSummaryDataContract> serviceSummaries,
            TimeZoneInfo timeZoneInfo,
            int rxNextRefillDatePercentBuffer,
            bool useNextRamqDispenseDate,
            Action<PrescriptionServiceSummaryDataContract> foreachAction = null)
        {
            foreach (var serviceSummary in serviceSummaries)
            {
                AddCalculateFieldValues(serviceSummary, timeZoneInfo, rxNextRefillDatePercentBuffer, useNextRamqDispenseDate);
                if (foreachAction != null)
                    foreachAction(serviceSummary);
            }
        }

        public static void AddCalculateFieldValues(PrescriptionServiceSummaryDataContract serviceSummary, TimeZoneInfo timeZoneInfo, int rxNextRefillDatePercentBuffer, bool useNextRamqDispenseDate)
        {
            // The ?? keeps values already on the summary, so only missing ones are computed.
            serviceSummary.RemainingDays = serviceSummary.RemainingDays ?? GetRemainingDays(serviceSummary.ServiceDate, serviceSummary.DaysSupply, timeZoneInfo);
            serviceSummary.RemainingDaysBasedOnNextRefillDate = serviceSummary.RemainingDaysBasedOnNextRefillDate ?? GetRemainingDaysBasedOnNextRefillDate(serviceSummary.RamqNextDispenseDate, timeZoneInfo);

            // Computed first because GetRefillsRemaining takes the transfer-in remaining quantity
            // as its last argument.
            decimal? transferInRemainingQty = PrescriptionHelper.GetTransferInRemainingQty(
                serviceSummary.IsTransferIn(),
                serviceSummary.StopDate,
                serviceSummary.RemainingQty,
                serviceSummary.TransferInTransferredQty,
                serviceSummary.NumberOfRefills,
                serviceSummary.QtyPrescribed,
                serviceSummary.QtyTotalIssued);

            // Only a RemainingRefills whose ValueType is Present is kept; a null or any other
            // value type is recomputed. The first argument passes whether the summary has no
            // service date.
            serviceSummary.RemainingRefills = serviceSummary.RemainingRefills != null && serviceSummary.RemainingRefills.ValueType == RefillValueType.Present
                ? serviceSummary.RemainingRefills
                : new RefillsDataContract(PrescriptionHelper.GetRefillsRemaining(
                    serviceSummary.ServiceDate == null,
                    serviceSummary.QtyIssued,
                    serviceSummary.QtyPrescribed,
                    serviceSummary.NumberOfRefills,
                    serviceSummary.QtyTotalIssued,
                    serviceSummary.QtyTotalPrescribed,
                    serviceSummary.IsTransferOut(),
                    serviceSummary.CompleteTransferOutDate,
                    serviceSummary.ServiceDate,
                    serviceSummary.TryGetTransferDate(),
                    serviceSummary.ConversionSource,
                    false,
                    transferInRemainingQty));

            // Must come after the RemainingRefills assignment, because GetRenewableState reads
            // RemainingRefills.ValueType without a null check.
            serviceSummary.RenewableState = GetRenewableState(serviceSummary, timeZoneInfo, rxNextRefillDatePercentBuffer, useNextRamqDispenseDate);

            // When the next dispense date is in use and the local service date falls after it, the
            // days-until-next-refill value is cleared, including a value that was already on the
            // summary before this call.
            if (serviceSummary.ServiceDate != null
                && serviceSummary.RamqNextDispenseDate != null
                && IsServiceDatePastRamqNextDispenseDate(serviceSummary.ServiceDate.Value, serviceSummary.RamqNextDispenseDate.Value, timeZoneInfo)
                && useNextRamqDispenseDate)
            {
                serviceSummary.RemainingDaysBasedOnNextRefillDate = null;
            }
        }
        /// <summary>
        /// Checks run in a fixed priority and the first match wins: stopped, then unfilled (DIS
        /// flag or no service date), then expired or filled, then the day limit, otherwise
        /// Renewable.
        /// </summary>
        private static RenewableState GetRenewableState(
            PrescriptionServiceSummaryDataContract prescriptionServiceSummary, TimeZoneInfo timeZoneInfo,
            int percentBuffer,
            bool useNextRamqDispenseDate)
        {
            if (prescriptionServiceSummary.IsStopped())
            {
                return RenewableState.Vigilanced;
            }

            if (IsUnfilledPrescription(prescriptionServiceSummary))
            {
                return RenewableState.Unfilled;
            }

            if (prescriptionServiceSummary.ServiceDate == null)
            {
                return RenewableState.Unfilled;
            }

            // A stop date before today's local date, or present refills of zero or fewer, ends
            // renewal. The result is Expired only when NumberOfRefills is exactly 0, otherwise
            // Filled.
            if ((prescriptionServiceSummary.StopDate != null && prescriptionServiceSummary.StopDate.Value.Date < TimeZoneHelper.ConvertTimeFromUtc(DateTime.UtcNow, timeZoneInfo).Date)
                || (prescriptionServiceSummary.RemainingRefills.ValueType == RefillValueType.Present && prescriptionServiceSummary.RemainingRefills.Value <= 0))
            {
                if (prescriptionServiceSummary.NumberOfRefills != null && prescriptionServiceSummary.NumberOfRefills.Value == 0)
                {
                    return RenewableState.Expired;
                }

                return RenewableState.Filled;
            }

            int? remainingDays = null;

            if (useNextRamqDispenseDate && prescriptionServiceSummary.RamqNextDispenseDate != null)
            {
                // percentBuffer shortens the wait before renewal: with 10 and a next dispense date
                // 30 days after the local service date, ceil(0.9 * 30) = 27 days. The dispense
                // date's Date is used as is, while the service date is converted from UTC first.
                // The DaysSupply branch applies the same formula, so a supply of 30 also gives 27.
                remainingDays = (int)Math.Ceiling((1 - percentBuffer / 100.0) *
                    (prescriptionServiceSummary.RamqNextDispenseDate.Value.Date - TimeZoneHelper.ConvertTimeFromUtc(prescriptionServiceSummary.ServiceDate.Value, timeZoneInfo).Date).Days);
            }
            else if (prescriptionServiceSummary.DaysSupply != null)
                remainingDays = (int)Math.Ceiling((1 - percentBuffer / 100.0) * prescriptionServiceSummary.DaysSupply.Value);

            // For transferred-out prescriptions the window starts at the transfer date instead of
            // the service date. If TryGetTransferDate returns null, the limit check below is
            // skipped and the result is Renewable.
            DateTime? dateLimitToRenewPrescription = null;
            if (prescriptionServiceSummary.IsTransferOut())
                dateLimitToRenewPrescription = prescriptionServiceSummary.TryGetTransferDate();
            else
                dateLimitToRenewPrescription = prescriptionServiceSummary.ServiceDate;

            // With remainingDays 27, a start date 27 or more local days ago gives DayLimitReached,
            // and 26 days ago gives Renewable.
            if (remainingDays != null && dateLimitToRenewPrescription != null &&
                TimeZoneHelper.ConvertTimeFromUtc(dateLimitToRenewPrescription.Value, timeZoneInfo).Date.AddDays(remainingDays.Value) <= TimeZoneHelper.ConvertTimeFromUtc(DateTime.UtcNow, timeZoneInfo).Date)
            {
                return RenewableState.DayLimitReached;
            }

            return RenewableState.Renewable;
        }

        /// <summary>
        /// Follows the same order as the summary overload but without the DIS unfilled check; it
        /// always recomputes refills and takes the due date from the claim results. nextRefillDate
        /// is null when stopped, the written date when unfilled, null on the Filled/Expired path,
        /// and otherwise the due date or service date plus days supply when either one is
        /// available.
        /// </summary>
        public static RenewableState GetRenewableState(PrescriptionServiceDataContract prescriptionService, TimeZoneInfo timeZoneInfo, int percentBuffer, bool useNextRamqDispenseDate, out DateTime? nextRefillDate)
        {
            nextRefillDate = null;
            if (prescriptionService.IsStopped())
            {
                return RenewableState.Vigilanced;
            }

            if (prescriptionService.PrescriptionServiceSpecific.ServiceDate == null)
            {
                nextRefillDate = prescriptionService.PrescriptionSpecific.WrittenDate;
                return RenewableState.Unfilled;
            }

            // TransferIN is dereferenced only for transfer-in prescriptions; all others pass null
            // for the transferred quantity.
            var transferInRemainingQty = PrescriptionHelper.GetTransferInRemainingQty(prescriptionService.IsTransferIn(),
                                    prescriptionService.PrescriptionSpecific.StopDate,
                                    prescriptionService.RemainingQty(),
                                    prescriptionService.IsTransferIn() ? prescriptionService.PrescriptionSpecific.TransferIN.TransferredQty : null,
                                    prescriptionService.PrescriptionSpecific.NumberOfRefills,
                                    prescriptionService.PrescriptionSpecific.QtyPrescribed,
                                    prescriptionService.PrescriptionServiceSpecific.QtyTotalIssued);

            var refillsRemaining = new RefillsDataContract(PrescriptionHelper.GetRefillsRemaining(
                prescriptionService.PrescriptionServiceSpecific.ServiceDate == null,
                prescriptionService.PrescriptionServiceSpecific.QtyIssued,
                prescriptionService.PrescriptionSpecific.QtyPrescribed,
                prescriptionService.PrescriptionSpecific.NumberOfRefills,
                prescriptionService.PrescriptionServiceSpecific.QtyTotalIssued,
                prescriptionService.QtyTotalPrescribed(),
                prescriptionService.IsTransferOut(),
                prescriptionService.PrescriptionSpecific.CompleteTransferOutDate,
                prescriptionService.PrescriptionServiceSpecific.ServiceDate,
                prescriptionService.IsTransferOut() ? (DateTime?)prescriptionService.PrescriptionSpecific.Transfer.TransferDate : (DateTime?)null,
                prescriptionService.PrescriptionSpecific.ConversionSource,
                false,
                transferInRemainingQty
            ));

            if ((prescriptionService.PrescriptionSpecific.StopDate != null
                && prescriptionService.PrescriptionSpecific.StopDate.Value.Date < TimeZoneHelper.ConvertTimeFromUtc(DateTime.UtcNow, timeZoneInfo).Date)
                || (refillsRemaining.ValueType == RefillValueType.Present && refillsRemaining.Value <= 0))
            {
                if (prescriptionService.PrescriptionSpecific.NumberOfRefills != null && prescriptionService.PrescriptionSpecific.NumberOfRefills.Value == 0)
                {
                    return RenewableState.Expired;
                }

                return RenewableState.Filled;
            }

            // Takes the Value of the first claim result whose Field is FieldDueDate, or null when
            // there is none.
            var ramqDue = prescriptionService.PrescriptionServiceSpecific.PrescriptionServiceClaimResult?.Any(c => c.Field == ClaimResultField.FieldDueDate) == true
                ? prescriptionService.PrescriptionServiceSpecific.PrescriptionServiceClaimResult?.FirstOrDefault(c => c.Field == ClaimResultField.FieldDueDate)?.Value
                : null;

            var ramqDispenseDate = (DateTime?)null;
            if (!string.IsNullOrEmpty(ramqDue))
            {
                // DateTime.Parse uses the current culture and throws FormatException on text it
                // cannot read. The parsed value is then used as a calendar date without time-zone
                // conversion.
                ramqDispenseDate = DateTime.Parse(ramqDue);
            }

            int? daysForNextFill = null;

            if (useNextRamqDispenseDate && ramqDispenseDate != null)
            {
                nextRefillDate = ramqDispenseDate.Value;
                daysForNextFill = (int)Math.Ceiling((1 - percentBuffer / 100.0) * (ramqDispenseDate.Value.Date - TimeZoneHelper.ConvertTimeFromUtc(prescriptionService.PrescriptionServiceSpecific.ServiceDate.Value, timeZoneInfo).Date).Days);
            }
            else if (prescriptionService.Common.DaysSupply != null)
            {
                // Unlike the due-date branch, this date is the raw service date plus days supply,
                // with no conversion to local time and no buffer applied.
                nextRefillDate = prescriptionService.PrescriptionServiceSpecific.ServiceDate.Value.AddDays(prescriptionService.Common.DaysSupply.Value);
                daysForNextFill = (int)(Math.Ceiling((1 - percentBuffer / 100.0) * prescriptionService.Common.DaysSupply.Value));
            }

            if (daysForNextFill != null)
            {
                // Same limit rule as the summary overload, but always counted from the service
                // date, including for transfers out.
                var dateAdded = TimeZoneHelper.ConvertTimeFromUtc(prescriptionService.PrescriptionServiceSpecific.ServiceDate.Value, timeZoneInfo)
                    .Date.AddDays(daysForNextFill.Value);

                if (dateAdded <= TimeZoneHelper.ConvertTimeFromUtc(DateTime.UtcNow, timeZoneInfo).Date)
                {
                    return RenewableState.DayLimitReached;
                }
            }

            return RenewableState.Renewable;
        }

        /// <summary>
        /// Only DIS summaries carry the unfilled flag; any other summary type gives false.
        /// </summary>
        private static bool IsUnfilledPrescription(PrescriptionServiceSummaryDataContract prescriptionServiceSummary)
        {
            return prescriptionServiceSummary is DisPrescriptionServiceSummaryDataContract disPrescriptionServiceSummary && disPrescriptionServiceSummary.IsUnfilledPrescription;
        }

        /// <summary>
        /// Returns days supply plus the day offset from the reference date (now, or
        /// nextServiceDate) to the service date, both taken as local dates. Example: a supply of 30
        /// filled 10 local days ago gives -10 + 30 = 20, and filled 40 days ago gives -10. The
        /// result is null when either the service date or the supply is missing.
        /// </summary>
        public static int? GetRemainingDays(DateTime? serviceDate, short? daysSupply, TimeZoneInfo timeZoneInfo, DateTime? nextServiceDate = null)
        {
            if (serviceDate == null || daysSupply == null)
                return null;

            var days = 0;
            if (nextServiceDate == null)
            {
                var filledDateDifference = (TimeZoneHelper.ConvertTimeFromUtc(serviceDate.Value, timeZoneInfo).Date -
                          TimeZoneHelper.ConvertTimeFromUtc(DateTime.UtcNow, timeZoneInfo).Date);

                days = filledDateDifference.Days;
            }
            else
            {
                var filledDateDifference = (TimeZoneHelper.ConvertTimeFromUtc(serviceDate.Value, timeZoneInfo).Date -
                          TimeZoneHelper.ConvertTimeFromUtc(nextServiceDate.Value, timeZoneInfo).Date);

                days = filledDateDifference.Days;
            }

            short? supply = daysSupply;
            var remainingDaysCalculatedFromFilledDate = (int?)supply;
            if (remainingDaysCalculatedFromFilledDate == null)
                return null;

            return days + remainingDaysCalculatedFromFilledDate;
        }

        /// <summary>
        /// Counts days from the local reference date (now, or nextServiceDate) to nextRefillDate,
        /// whose Date is used without conversion. A date 5 days ahead gives 5 and an overdue date
        /// gives a negative count.
        /// </summary>
        public static int? GetRemainingDaysBasedOnNextRefillDate(DateTime? nextRefillDate, TimeZoneInfo timeZoneInfo, DateTime? nextServiceDate = null)
        {
            if (nextRefillDate == null)
                return null;

            return nextServiceDate != null ? (nextRefillDate.Value.Date - TimeZoneHelper.ConvertTimeFromUtc(nextServiceDate.Value, timeZoneInfo).Date).Days
                : (nextRefillDate.Value.Date - TimeZoneHelper.ConvertTimeFromUtc(DateTime.UtcNow, timeZoneInfo).Date).Days;
        }

        /// <summary>
        /// RenewableState is tested as flags: a state carrying any of Expired, Filled or Vigilanced
        /// blocks renewal, and a state carrying none of them counts as renewable.
        /// </summary>
        public static bool IsRxRenewable(PrescriptionServiceSummaryDataContract prescriptionServiceSummary)
        {
            return !prescriptionServiceSummary.RenewableState.HasFlag(RenewableState.Expired) &&
                !prescriptionServiceSummary.RenewableState.HasFlag(RenewableState.Filled) &&
                !prescriptionServiceSummary.RenewableState.HasFlag(RenewableState.Vigilanced);
        }

        /// <summary>
        /// True only for a non-null summary whose ServiceIndex is 1; null gives false.
        /// </summary>
        public static bool IsFirstAndOnlyFill(PrescriptionServiceSummaryDataContract prescriptionServiceSummary)
        {
            return prescriptionServiceSummary != null && prescriptionServiceSummary.ServiceIndex == 1;
        }

        /// <summary>
        /// True when any entry has a SpecialConsideration of type SpecialInterventionCode whose
        /// Code is in the fixed list. The match is exact and case-sensitive, and null input or
        /// entries without a SpecialConsideration count as no match.
        /// </summary>
        public static bool HasExcludedInterventionCodes(IEnumerable<ThirdPartySpecialConsiderationDataContract> collectionSpecialConsideration)
        {
            if (collectionSpecialConsideration == null)
                return false;

            string[] ramqInterventionCodes = new[] { "ME", "MN", "MR", "DO", "DF", "DG", "DK", "DM", "FA" };

            return collectionSpecialConsideration
                    .Where(s => s.SpecialConsideration != null
                            && s.SpecialConsideration.Type == SpecialConsiderationType.SpecialInterventionCode
                            && ramqInterventionCodes.Contains(s.SpecialConsideration.Code)).Any();
        }
        /// <summary>
        /// The comparison is strict, so the same local calendar day gives false. Both arguments are
        /// converted from UTC here, including the next dispense date.
        /// </summary>
        public static bool IsServiceDatePastRamqNextDispenseDate(DateTime serviceDateTime, DateTime ramqNextServiceDate, TimeZoneInfo timeZoneInfo)
        {
            return TimeZoneHelper.ConvertTimeFromUtc(serviceDateTime, timeZoneInfo).Date > TimeZoneHelper.ConvertTimeFromUtc(ramqNextServiceDate, timeZoneInfo).Date;
        }
    }
}
