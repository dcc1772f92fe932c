/*
 * Computes refill quantities and days supply for one prescription row of a pre-authorized refill.
 * CalcNewRefillSpecs uses the issued or prescribed quantity and the refill's recurrence rule, and
 * returns four values through out parameters without changing the item. CalculateSyncFields writes
 * into the item instead, running the helpers below in order. The helpers round quantities down and
 * days supply up, and they turn negative results into 0.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Pharmacy.DataContract.Patient.Enum;
using Pharmacy.DataContract.Prescription;
using Pharmacy.DataContract.TaskItem;
using PrescriptionDataContract = Pharmacy.DataContract.Prescription.PrescriptionDataContract;

namespace Pharmacy.DataContract.Patient
{
    public static class PreAuthorizedRefillInfoItemDataContractExtensions
    {
        /// <summary>
        /// preAuthorizedRefill must be non-null because it is read without a check; a missing part
        /// of the item only causes an early return.
        /// </summary>
        public static void CalcNewRefillSpecs(this PreAuthorizedRefillInfoItemDataContract preAuthorizedRefillInfoItem, PreAuthorizedRefillDataContract preAuthorizedRefill, DateTime refillDate, out decimal refillQuantity, out short refillDaysSupply, out decimal nextQuantity, out short nextDaysSupply)
        {
            refillDate = refillDate.Date;
            refillQuantity = 0;
            refillDaysSupply = 0;
            nextQuantity = 0;
            nextDaysSupply = 0;

            // Missing service specifics, prescription specifics or days supply leave all four
            // outputs at 0.
            if (preAuthorizedRefillInfoItem?.PrescriptionService?.PrescriptionServiceSpecific == null ||
                preAuthorizedRefillInfoItem?.PrescriptionService?.PrescriptionSpecific == null ||
                preAuthorizedRefillInfoItem?.PrescriptionService?.Common?.DaysSupply == null)
            {
                return;
            }

            // The issued quantity wins over the prescribed one. For example, 60 over 30 days gives
            // a daily base of 2 and a factor of 0.5 days per unit.
            var qtyToUse = preAuthorizedRefillInfoItem.PrescriptionService.PrescriptionServiceSpecific.QtyIssued ?? preAuthorizedRefillInfoItem.PrescriptionService.PrescriptionSpecific.QtyPrescribed;
            var calculatedDailyQuantityBase = qtyToUse / preAuthorizedRefillInfoItem.PrescriptionService.Common.DaysSupply.Value;
            var calculatedQuantityFactor = preAuthorizedRefillInfoItem.PrescriptionService.Common.DaysSupply.Value / qtyToUse;
            var newCalculatedRefillDaysSupply = (short)0;

            // Any other recurrence type leaves both supply values at 0.
            switch (preAuthorizedRefill.RecurrenceType)
            {
                case PreAuthorizedRefillRecurrenceType.DayBased:
                    newCalculatedRefillDaysSupply = preAuthorizedRefill.Recurrence;
                    nextDaysSupply = preAuthorizedRefill.Recurrence;
                    break;

                case PreAuthorizedRefillRecurrenceType.MonthBased:
                    var maxDay = Math.Min(preAuthorizedRefill.Recurrence, (short)28); // always day < 29
                    // A due day at or before the refill date's day rolls into the next month, so
                    // the days supply is never 0. For example, Recurrence 15 on Mar 20 gives Apr
                    // 15, which is 26 days, and then 30 days to May 15. Recurrence must be at
                    // least 1 here.
                    var computingDate = refillDate.Day >= maxDay ? refillDate.AddMonths(1) : refillDate;
                    var newRefillDueDate = new DateTime(computingDate.Year, computingDate.Month, maxDay);
                    newCalculatedRefillDaysSupply = (short)(newRefillDueDate - refillDate).TotalDays;
                    nextDaysSupply = (short)(newRefillDueDate.AddMonths(1) - newRefillDueDate).TotalDays;
                    break;
            }

            // The override quantity is NextQuantity when IsNextQuantityFilled is set, otherwise
            // QtyFilled when QtyLocked is set, otherwise null.
            var dailyQuantityToUse = preAuthorizedRefillInfoItem.IsNextQuantityFilled ? preAuthorizedRefillInfoItem.NextQuantity : (preAuthorizedRefillInfoItem.QtyLocked ? preAuthorizedRefillInfoItem.QtyFilled : (decimal?)null);

            // With a base of 2 and 28 days, the result is floor(56) = 56. With a locked QtyFilled
            // of 45, the result is 45, and the days supply is 45 × 0.5 = 22.5, which the short
            // cast truncates to 22.
            refillQuantity = dailyQuantityToUse ?? Math.Floor(calculatedDailyQuantityBase * newCalculatedRefillDaysSupply);
            refillDaysSupply = dailyQuantityToUse.HasValue ? (short)(dailyQuantityToUse.Value * calculatedQuantityFactor) : newCalculatedRefillDaysSupply;
            nextQuantity = Math.Floor(calculatedDailyQuantityBase * nextDaysSupply);
        }

        /// <summary>
        /// Order matters: NextServiceDate feeds RefillQuantity, RefillQuantity feeds
        /// RefillDaysSupply, and NextDaysSupply feeds NextQuantity. The refill values are always
        /// recomputed, but each next value only when its Filled flag is false.
        /// </summary>
        public static void CalculateSyncFields(this PreAuthorizedRefillInfoItemDataContract preAuthorizedRefillInfoItem, DateTime synchronizationDate, short daysSupply)
        {
            preAuthorizedRefillInfoItem.NextServiceDate = synchronizationDate;
            preAuthorizedRefillInfoItem.RefillQuantity = preAuthorizedRefillInfoItem.CalculateRefillQuantity();
            preAuthorizedRefillInfoItem.RefillDaysSupply = preAuthorizedRefillInfoItem.CalculateRefillDaysSupply();

            if (!preAuthorizedRefillInfoItem.IsNextDaysSupplyFilled)
            {
                preAuthorizedRefillInfoItem.NextDaysSupply = daysSupply;
            }

            if (!preAuthorizedRefillInfoItem.IsNextQuantityFilled)
            {
                preAuthorizedRefillInfoItem.NextQuantity = preAuthorizedRefillInfoItem.CalculateNextQuantity();
            }
        }

        /// <summary>
        /// Returns false for a missing item or service, or for a deferred service. Otherwise
        /// returns true when the service date, or the written date if there is none, falls after
        /// today in local time.
        /// </summary>
        private static bool IsPostDated(this PreAuthorizedRefillInfoItemDataContract preAuthorizedRefillInfoItem)
        {
            if (preAuthorizedRefillInfoItem == null || preAuthorizedRefillInfoItem.PrescriptionService == null)
            {
                return false;
            }

            if (preAuthorizedRefillInfoItem.PrescriptionService.IsDeferred())
            {
                return false;
            }

            var pWrittenDate = preAuthorizedRefillInfoItem.PrescriptionService.PrescriptionServiceSpecific.ServiceDate ?? preAuthorizedRefillInfoItem.PrescriptionService.PrescriptionSpecific.WrittenDate;
            return pWrittenDate.ToLocalTime().Date > DateTime.Today;
        }

        public static int CalculateRefillQuantity(this PreAuthorizedRefillInfoItemDataContract preAuthorizedRefillInfoItem)
        {
            if (preAuthorizedRefillInfoItem.NextServiceDate <= preAuthorizedRefillInfoItem.DueDate)
            {
                return 0; // for the case of a reavtivated prescription that's still less then due date
            }
            
            // The days to cover are counted from DueDate for a post-dated prescription, and
            // otherwise from today.
            var elapsedDays = IsPostDated(preAuthorizedRefillInfoItem) ? (preAuthorizedRefillInfoItem.NextServiceDate.Date - preAuthorizedRefillInfoItem.DueDate).TotalDays : (preAuthorizedRefillInfoItem.NextServiceDate.Date - DateTime.Today).TotalDays;
            // Expected use minus stock on hand. For example, 30 filled for 30 days, over 10 days
            // with 4 on hand, gives 10 − 4 = 6. A missing DaysSupply becomes -1, which normally
            // makes the amount negative and so returns 0.
            var refillAmount = (double)preAuthorizedRefillInfoItem.QtyFilled * elapsedDays / preAuthorizedRefillInfoItem.PrescriptionService.Common.DaysSupply.GetValueOrDefault(-1) - (double)preAuthorizedRefillInfoItem.OnHand;
            return refillAmount > 0 ? (int)Math.Floor(refillAmount) : 0;
        }

        public static short CalculateRefillDaysSupply(this PreAuthorizedRefillInfoItemDataContract preAuthorizedRefillInfoItem)
        {
            return CalculateRefillDaysSupply(preAuthorizedRefillInfoItem.RefillQuantity, preAuthorizedRefillInfoItem.PrescriptionService.Common.DaysSupply.GetValueOrDefault(-1), preAuthorizedRefillInfoItem.QtyFilled);
        }

        /// <summary>
        /// Scales the days supply by the refill's share of the filled quantity. A QtyFilled of 0
        /// returns 0 instead of dividing.
        /// </summary>
        public static short CalculateRefillDaysSupply(decimal refillQuantity, short daysSupply, decimal qtyFilled)
        {
            if (qtyFilled == 0)
            {
                return 0;
            }

            var refillDaysSupply = refillQuantity * daysSupply / qtyFilled;
            // Rounded up: 7 units of a 60-unit, 30-day fill is 3.5 days, which gives 4. A result
            // of zero or less gives 0.
            return refillDaysSupply > 0 ? (short)Math.Ceiling(refillDaysSupply) : new short();
        }

        /// <summary>
        /// The quantity for NextDaysSupply at the filled rate, rounded down. For example, 60 over
        /// 30 days for 28 days gives 56.
        /// </summary>
        public static int CalculateNextQuantity(this PreAuthorizedRefillInfoItemDataContract preAuthorizedRefillInfoItem)
        {
            var nextQuantity = preAuthorizedRefillInfoItem.QtyFilled * preAuthorizedRefillInfoItem.NextDaysSupply / preAuthorizedRefillInfoItem.PrescriptionService.Common.DaysSupply.GetValueOrDefault(-1);
            return nextQuantity > 0 ? (int)Math.Floor(nextQuantity) : 0;
        }
    }
}
