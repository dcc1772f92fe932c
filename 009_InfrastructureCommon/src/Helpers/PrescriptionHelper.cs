/*
 * Computes prescription dates and quantities: drug expiration from a service date and product
 * expiry data, remaining quantity and refills for ordinary, transferred-in and transferred-out
 * prescriptions, the service date of a refill, and the days supply carried by a transfer out.
 * Refill counting is layered: GetRefillsRemaining calls CalculateRefillsRemaining, which takes a
 * transfer-in remaining quantity (as produced by GetTransferInRemainingQty) or else falls back to
 * GetRemainingQty. Refill text is accepted either as a one- or two-digit count or as a duration of
 * a number and a unit letter, and the same duration parser lets AddDurationToDateTime and
 * GetDurationFromDateRange move between durations and date spans. All members are static and share
 * no state.
 */
using System;
using System.Linq;
using Infrastructure.Common.Resources;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Prescription;
using System.Text.RegularExpressions;

namespace Infrastructure.Common.Helpers
{
    public static class PrescriptionHelper
    {
        /// <summary>
        /// Resolves the date in three stages: the units None, Infinite and Max are answered before
        /// any service date is needed; then a missing service date yields null and a missing expiry
        /// length yields the product's own expiry date; otherwise the length is added to the
        /// service date and the earlier of that result and the product expiry date is returned.
        /// </summary>
        public static DateTime? GetDrugExpirationDate(DateTime? inputServiceDate, DateTime? productExpiryDate, short? productExpiry, EnumExpiryUnit? productExpiryUnit)
        {
            if (productExpiryUnit != null)
            {
                switch (productExpiryUnit)
                {
                    case EnumExpiryUnit.None:
                        return null;
                    case EnumExpiryUnit.Infinite:
                        return DateTime.SpecifyKind(DateTime.MaxValue, DateTimeKind.Utc);
                    case EnumExpiryUnit.Max:
                        // Max counts back from the largest DateTime: with a null productExpiry it
                        // is the date part of DateTime.MaxValue itself, and with 10 it is ten days
                        // before that.
                        return DateTime.SpecifyKind(DateTime.MaxValue.Date.AddDays(-productExpiry.GetValueOrDefault()),DateTimeKind.Utc);
                }
            }

            if (inputServiceDate == null)
            {
                return null;
            }

            if (productExpiry == null)
            {
                return productExpiryDate;
            }

            DateTime? calculatedExpirationDate = null;

            // Try calculate expiration date
            DateTime serviceDate = inputServiceDate.Value;

            // AddDays, AddMonths and AddYears throw ArgumentOutOfRangeException when the result
            // passes DateTime's range; that case counts as no calculated date, so the product
            // expiry date can still be returned. Any unit not matched in this switch also leaves
            // the calculated date null.
            try
            {
                if (productExpiryUnit != null)
                {
                    switch (productExpiryUnit)
                    {
                        case EnumExpiryUnit.Days:
                            calculatedExpirationDate = serviceDate.AddDays(productExpiry.Value);
                            break;
                        case EnumExpiryUnit.Months:
                            calculatedExpirationDate = serviceDate.AddMonths(productExpiry.Value);
                            break;
                        case EnumExpiryUnit.Years:
                            calculatedExpirationDate = serviceDate.AddYears(productExpiry.Value);
                            break;
                    }
                }
            }
            catch (ArgumentOutOfRangeException)
            {
                calculatedExpirationDate = null;
            }

            // Return the earliest of the two dates
            if (calculatedExpirationDate != null)
            {
                // Example: if the service date plus 6 months falls before the product expiry date,
                // the calculated date is returned; if it falls after, the product expiry date is
                // returned below.
                if (productExpiryDate == null || calculatedExpirationDate <= productExpiryDate)
                {
                    return calculatedExpirationDate;
                }
            }

            if (productExpiryDate != null)
            {
                return productExpiryDate;
            }

            return null;
        }

        public static decimal? GetTransferInRemainingQty(bool isTransferIn, DateTime? stopDate, decimal? remainingQty, decimal? transferInTransferredQty, int? numberOfRefills, decimal qtyPrescribed, decimal? qtyTotalIssued)
        {
            decimal? transferInRemainingQty = null;
            // A transferred quantity of zero or less means nothing is left, so null is returned
            // even for a transfer in.
            if (transferInTransferredQty.HasValue && transferInTransferredQty.Value <= decimal.Zero)
            {
                return transferInRemainingQty;
            }

            // Only a transfer in that has a stop date gets a value; every other prescription
            // returns null.
            if (isTransferIn && stopDate != null)
            {
                if (remainingQty != null
                    && transferInTransferredQty != null
                    && numberOfRefills != null)
                {
                    // When all three inputs exist, the stored remaining quantity is taken as is.
                    transferInRemainingQty = remainingQty.Value;
                }
                else
                {
                    // Otherwise the remainder is rebuilt from what was issued; a null
                    // qtyTotalIssued makes either subtraction null through lifted decimal
                    // arithmetic. Example: 30 prescribed with 2 refills gives 90, and 45 issued
                    // leaves 45.
                    decimal? transferedQty;
                    if (transferInTransferredQty != null)
                    {
                        transferedQty = transferInTransferredQty - qtyTotalIssued;
                    }
                    else if (numberOfRefills != null)
                    {
                        decimal? totalPrescribed = qtyPrescribed * (numberOfRefills + 1);
                        transferedQty = totalPrescribed - qtyTotalIssued;
                    }
                    else
                    {
                        transferedQty = null;
                    }

                    transferInRemainingQty = transferedQty;
                }
            }

            return transferInRemainingQty;
        }

        /// <summary>
        /// Bounds and rounds the float from CalculateRefillsRemaining: negatives become 0, values
        /// over 99 become 99 only when limitToTwoDigits is set, and the rest goes to
        /// FloatRoundHelper with the conversion source.
        /// </summary>
        public static int? GetRefillsRemaining(bool isDeferred, decimal? qtyIssued, decimal qtyPrescribed, int? numberOfRefills, decimal? qtyTotalIssued, decimal? qtyTotalPrescribed, bool isTransferOut, DateTime? completeTransferOutDate, DateTime? serviceDate, DateTime? transferOutDate, ConversionSources source, bool limitToTwoDigits = false, decimal? transferInRemainingQty = null)
        {
            float? refillsRemaining = CalculateRefillsRemaining(
                    isDeferred,
                    qtyIssued,
                    qtyPrescribed,
                    numberOfRefills,
                    qtyTotalIssued,
                    qtyTotalPrescribed,
                    isTransferOut,
                    completeTransferOutDate,
                    serviceDate,
                    transferOutDate,
                    transferInRemainingQty);

            if (!refillsRemaining.HasValue)
            {
                return null;
            }

            return refillsRemaining.Value < 0
                     ? 0
                     : refillsRemaining.Value > 99 && limitToTwoDigits
                           ? 99
                           : FloatRoundHelper.RoundAccordingToConversionSource(refillsRemaining.Value, source);
        }

        public static float? CalculateRefillsRemaining(bool isDeferred, decimal? qtyIssued, decimal qtyPrescribed, int? numberOfRefills, decimal? qtyTotalIssued, decimal? qtyTotalPrescribed, bool isTransferOut, DateTime? completeTransferOutDate, DateTime? serviceDate, DateTime? transferOutDate, decimal? transferInRemainingQty = null)
        {
            // A non-null transferInRemainingQty replaces the usual computation entirely, even when
            // it is zero.
            var remainingQty = transferInRemainingQty ?? GetRemainingQty(qtyPrescribed, numberOfRefills, qtyTotalIssued, qtyTotalPrescribed, completeTransferOutDate, serviceDate, transferOutDate);

            if (!remainingQty.HasValue)
            {
                return null;
            }

            float refillsRemaining;
            // Remaining quantity is divided by the quantity issued per fill for an ordinary issued
            // prescription, and by the prescribed quantity for deferred or transferred-out ones or
            // when nothing was issued; a zero prescribed quantity yields 0. Example: 45 remaining
            // with 30 issued per fill gives 1.5.
            if (!isDeferred && !isTransferOut && qtyIssued.HasValue && qtyIssued != decimal.Zero)
            {
                refillsRemaining = (float)(remainingQty / qtyIssued.Value);
            }
            else if (qtyPrescribed != decimal.Zero)
            {
                refillsRemaining = (float)(remainingQty / qtyPrescribed);
            }
            else
            {
                refillsRemaining = 0;
            }

            return refillsRemaining;
        }

        public static decimal? GetRemainingQty(decimal qtyPrescribed, int? numberOfRefills, decimal? qtyTotalIssued, decimal? qtyTotalPrescribed, DateTime? completeTransferOutDate, DateTime? serviceDate, DateTime? transferOutDate, decimal? remainingQtyForCompleteTransferOut = null)
        {
            // C# binds && tighter than ||, so a complete transfer out applies when its date is on
            // or before the transfer-out date, or on or before the service date (today when there
            // is none); only the date parts are compared.
            if (completeTransferOutDate != null
                && (
                        transferOutDate != null && completeTransferOutDate.Value.Date <= transferOutDate.Value.Date
                        || completeTransferOutDate.Value.Date <= (serviceDate ?? DateTime.Today).Date
                    )
               )
            {
                // A complete transfer out leaves the caller-supplied remainder, or 0 when none is
                // passed.
                return remainingQtyForCompleteTransferOut.GetValueOrDefault();
            }

            if (numberOfRefills == null)
            {
                return null;
            }

            // A total prescribed of -1 is handled like a missing total, so the total is derived as
            // the quantity per fill times the refills plus the first fill.
            if (qtyTotalPrescribed == null
                || qtyTotalPrescribed.Value == decimal.MinusOne)
            {
                decimal? totalPrescribed = qtyPrescribed * (numberOfRefills.Value + 1);

                if (qtyTotalIssued == null)
                {
                    return null;
                }

                return totalPrescribed - qtyTotalIssued;
            }

            // With a known total, a missing issued quantity counts as nothing issued, unlike the
            // derived-total branch above, which returns null.
            return qtyTotalPrescribed - (qtyTotalIssued ?? decimal.Zero);
        }

        /// <summary>
        /// Picks the service date for a refill: a service date on the current UTC day within five
        /// minutes of now is replaced by the current UTC time; with no service date, a written date
        /// later than today is kept, otherwise the current UTC time; any other service date is
        /// returned unchanged.
        /// </summary>
        public static DateTime GetRefillServiceDate(DateTime? serviceDate, DateTime writtenDate)
        {
            DateTime now = DateTime.UtcNow;
            if (serviceDate != null)
            {
                var temp = serviceDate.Value;
                // A value at exactly local midnight is left as is even when it lies within five
                // minutes of now.
                if (temp.Date == now.Date && Math.Abs((now - serviceDate.Value).TotalMinutes) <= 5 && temp.ToLocalTime().TimeOfDay.TotalSeconds != 0)
                {
                    return now;
                }
            }

            if (serviceDate == null)
            {
                if (writtenDate.Date > now.Date)
                {
                    return writtenDate;
                }
                return now;
            }
            return serviceDate.GetValueOrDefault();
        }

        /// <summary>
        /// The checks run in a fixed order: Preparation, Restricted and Restrained win regardless
        /// of the service date, so a restricted prescription with a service date still groups as
        /// Restricted; only then does a service date select PrescriptionServices.
        /// </summary>
        public static PrescriptionSecondLevelGroup GetSecondLevelGroup(PrescriptionAttribute attribute, DateTime? serviceDate)
        {
            // Parenteral premix
            if (attribute == PrescriptionAttribute.Preparation)
            {
                return PrescriptionSecondLevelGroup.Premix;
            }

            // Must return Restricted before checking serviceDate != null
            if (attribute == PrescriptionAttribute.Restricted)
            {
                return PrescriptionSecondLevelGroup.Restricted;
            }

            if (attribute == PrescriptionAttribute.Restrained)
            {
                return PrescriptionSecondLevelGroup.RestrainedDrug;
            }

            if (serviceDate != null)
            {
                return PrescriptionSecondLevelGroup.PrescriptionServices;
            }

            return PrescriptionSecondLevelGroup.None;
        }

        /// <summary>
        /// Unit parsed from a duration string; Year is also the value handed back when parsing
        /// fails.
        /// </summary>
        private enum DurationScale
        {
            Year,
            Month,
            Day
        }
        /// <summary>
        /// An empty or null string counts as valid; otherwise the text must be a one- or two-digit
        /// count or a duration of 1 to 365 units, so "12" and "3m" pass while "100" and "0d" fail.
        /// </summary>
        public static bool IsNumberOfRefillsValid(string numberOfRefillsToDisplay)
        {
            if (!string.IsNullOrEmpty(numberOfRefillsToDisplay) && 
                !IsNumberOfRefillsDigitsValid(numberOfRefillsToDisplay) && 
                !IsNumberOfRefillsTimePeriodValid(numberOfRefillsToDisplay))
            {
                return false;
            }

            return true;
        }

        private static bool IsNumberOfRefillsDigitsValid(string numberOfRefills)
        {
            return !string.IsNullOrEmpty(numberOfRefills) && Regex.Match(numberOfRefills, @"^(\d{1,2})$", RegexOptions.IgnoreCase).Success;
        }

        /// <summary>
        /// The 1 to 365 bound applies to the number alone whatever the unit, so "365y" passes just
        /// as "365d" does.
        /// </summary>
        public static bool IsNumberOfRefillsTimePeriodValid(string duration)
        {
            int quantity;
            DurationScale durationScale;
            return !string.IsNullOrEmpty(duration) && TryParseDurationString(duration, out quantity, out durationScale) && (quantity > 0 && quantity < 366);
        }

        /// <summary>
        /// Adds a parsed duration to the date; an empty or unparsable string returns the date
        /// unchanged. The 1 to 365 bound is not applied here, and the Add methods throw
        /// ArgumentOutOfRangeException if the result leaves DateTime's range.
        /// </summary>
        public static DateTime AddDurationToDateTime(DateTime dateTimeSrc, string duration)
        {
            int quantity;
            DurationScale durationScale;
            if (!string.IsNullOrEmpty(duration) && TryParseDurationString(duration, out quantity, out durationScale))
            {
                switch (durationScale)
                {
                    case DurationScale.Year:
                        return dateTimeSrc.AddYears(quantity);
                    case DurationScale.Month:
                        return dateTimeSrc.AddMonths(quantity);
                    default:
                        return dateTimeSrc.AddDays(quantity);
                }
            }

            return dateTimeSrc;
        }

        private static bool TryParseDurationString(string duration, out int quantity, out DurationScale durationScale)
        {

            if (!string.IsNullOrEmpty(duration))
            {
                // One to three digits followed by one unit letter, case-insensitive: A or Y for
                // years, M for months, D or J for days. At most three digits keeps int.Parse
                // within range.
                var durationMatch = Regex.Match(duration, @"^(\d{1,3})([aymdj])$", RegexOptions.IgnoreCase);
                if (durationMatch.Success)
                {
                    quantity = int.Parse(durationMatch.Groups[1].Value);
                    switch (durationMatch.Groups[2].Value.ToUpper())
                    {
                        case "A":
                        case "Y":
                            durationScale = DurationScale.Year;
                            break;
                        case "M":
                            durationScale = DurationScale.Month;
                            break;
                        // Only D and J can reach the default, since the pattern admits no other
                        // letters.
                        default:
                            durationScale = DurationScale.Day;
                            break;
                    }
                    return true;
                }
            }

            // Out parameters must be assigned on failure; callers read them only after a true
            // return.
            quantity = 0;
            durationScale = DurationScale.Year;
            return false;
        }

        /// <summary>
        /// Expresses the span as the coarsest whole unit that fits exactly, suffixed with the
        /// Global duration strings, and returns null when the first date is not earlier.
        /// </summary>
        public static string GetDurationFromDateRange(DateTime date, DateTime adjustedDate)
        {
            if (date >= adjustedDate)
            {
                return null;
            }

            // Same month and day gives whole years; a start day past the end day also matches when
            // the end date is the last day of its month, so the 31st of a month to the last day of
            // a shorter month still counts as aligned.
            if (date.Month == adjustedDate.Month && (date.Day == adjustedDate.Day || (date.Day > adjustedDate.Day && (IsLastDayOfTheMonth(adjustedDate)))))
            {
                int years = (adjustedDate.Year - date.Year);
                return string.Format("{0}{1}", years, Global.DurationYear);
            }

            if (date.Day == adjustedDate.Day || (date.Day > adjustedDate.Day && (IsLastDayOfTheMonth(adjustedDate))))
            {
                int months;
                if (date.Month <= adjustedDate.Month)
                {
                    months = (adjustedDate.Month - date.Month) + ((adjustedDate.Year - date.Year) * 12);
                }
                else
                {
                    // When the start month is later in the year the count wraps: from month 11 to
                    // month 2 of the next year gives 12 - 11 + 2 + 0 * 12 = 3 months.
                    months = (12 - date.Month + adjustedDate.Month) + ((adjustedDate.Year - date.Year - 1) * 12);
                }

                return string.Format("{0}{1}", months, Global.DurationMonth);
            }

            // Unaligned spans fall back to days, with any partial day dropped by the int cast.
            int totalDays = (int)(adjustedDate - date).TotalDays;
            return string.Format("{0}{1}", totalDays, Global.DurationDay);
        }

        private static bool IsLastDayOfTheMonth(DateTime date)
        {
            return date.Day == DateTime.DaysInMonth(date.Year, date.Month);
        }

        /// <summary>
        /// Scales the last service's days supply to the transferred quantity, dividing by the
        /// quantity issued when positive, else by the quantity prescribed, and clamps to 1 through
        /// 999; with neither positive the days supply is returned as is, and a null days supply
        /// gives null.
        /// </summary>
        public static short? GetTransferOutComputedDaysSupply(decimal transferredQty, short? lastServiceDaysSupply, decimal? lastServiceQtyIssued, decimal lastServiceQtyPrescribed)
        {
            if (lastServiceDaysSupply == null)
            {
                return null;
            }

            if (lastServiceQtyIssued != null && lastServiceQtyIssued.Value > decimal.Zero)
            {
                // The cast truncates: 50 transferred with 30 days for 90 issued gives about 16.67,
                // returned as 16.
                return (short)Math.Min(Math.Max((transferredQty * lastServiceDaysSupply.Value) / lastServiceQtyIssued.Value, decimal.One), 999m);
            }

            if (lastServiceQtyPrescribed > decimal.Zero)
            {
                return (short)Math.Min(Math.Max((transferredQty * lastServiceDaysSupply.Value) / lastServiceQtyPrescribed, decimal.One), 999m);
            }

            return lastServiceDaysSupply;
        }
    }
}
