/*
 * Helpers that sort lab results by date, format them for display and classify each value against
 * its reference range. DisplayValue chooses a format based on whether a second value exists and
 * which unit the first one uses, handing foot-inch and positive-negative cases to private
 * formatters. The primary and secondary interpretation methods both delegate to
 * ComputeLabResultInterpretation.
 */
using Infrastructure.Common.Extension;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Helper;
using Pharmacy.DataContract.LabTest.Enum;
using Pharmacy.DataContract.Ressource.Patient;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Pharmacy.DataContract.LabTest
{
    public static class LabResultDataContractExtensions
    {
        /// <summary>
        /// Returns null for null input. Otherwise it returns a lazily evaluated ordering with the
        /// newest TakenDate first, where results with equal dates keep their input order.
        /// </summary>
        public static IEnumerable<LabResultDataContract> SortRecent(this IEnumerable<LabResultDataContract> labResults)
        {
            if (labResults == null)
                return null;

            return labResults.OrderByDescending(i => i.TakenDate);
        }

        /// <summary>
        /// Represents a human friendly string
        /// </summary>
        public static string DisplayValue(this LabResultDataContract labResult)
        {
            if (labResult == null || labResult.PrimaryValue == null)
                return null;

            // The foot-inch and positive-negative formats apply only to a single value. With a
            // second value present, these units fall through to the generic formats below.
            if (labResult.SecondaryValue == null && labResult.PrimaryValue.Unit == LabTestUnit.FootInch)
            {
                return FormatFootInch(labResult.PrimaryValue.Value);
            }

            // The formatter's result is returned directly, so this can be null for a non-whole or
            // undefined value.
            if (labResult.SecondaryValue == null && labResult.PrimaryValue.Unit == LabTestUnit.PositiveNegative)
            {
                return FormatPositiveNegative(labResult.PrimaryValue.Value);
            }

            if (labResult.SecondaryValue == null)
            {
                return $"{labResult.PrimaryValue.Value.ToMaximumOfTwoDigits()} {labResult.PrimaryValue.Unit.GetLocalizedTextExclusion()}";
            }

            // When both units are the same, the unit is shown once after both values, e.g. 120 and
            // 80 become "120/80 unit". Different units are each shown after their own value.
            if (labResult.PrimaryValue.Unit == labResult.SecondaryValue.Unit)
            {
                return $"{labResult.PrimaryValue.Value.ToMaximumOfTwoDigits()}/" +
                       $"{labResult.SecondaryValue.Value.ToMaximumOfTwoDigits()}" +
                       $" {labResult.PrimaryValue.Unit.GetLocalizedTextExclusion()}";
            }

            return $"{labResult.PrimaryValue.Value.ToMaximumOfTwoDigits()} " +
                   $"{labResult.PrimaryValue.Unit.GetLocalizedTextExclusion()}/" +
                   $"{labResult.SecondaryValue.Value.ToMaximumOfTwoDigits()} " +
                   $"{labResult.SecondaryValue.Unit.GetLocalizedTextExclusion()}";
        }

        public static LabResultInterpretation PrimaryValueInterpretation(this LabResultDataContract labResult)
        {
            if (labResult == null)
                return LabResultInterpretation.Unknown;

            return ComputeLabResultInterpretation(labResult.PrimaryValue, labResult.PrimaryValueReferenceRange);
        }

        public static LabResultInterpretation SecondaryValueInterpretation(this LabResultDataContract labResult)
        {
            if (labResult == null)
                return LabResultInterpretation.Unknown;

            return ComputeLabResultInterpretation(labResult.SecondaryValue, labResult.SecondaryValueReferenceRange);
        }

        private static string FormatFootInch(decimal value)
        {
            // The value is taken as total inches. Convert.ToInt32 rounds to the nearest integer,
            // sending halves to the even neighbour, and throws OverflowException outside the int
            // range.
            var valueInteger = Convert.ToInt32(value);

            // Example: 70 gives 70 / 12 = 5 feet and 70 % 12 = 10 inches, shown as the 5, the foot
            // text, the 10 and the inch text.
            int pied = valueInteger / 12;
            int pouce = valueInteger % 12;

            return $"{pied} {LabResultDataContractRes.HeightFoot} {pouce} {LabResultDataContractRes.HeightInch}";
        }

        private static string FormatPositiveNegative(decimal value)
        {
            var valueInteger = Convert.ToInt32(value);

            // Only whole values that match a defined PositiveNegative member get text. For
            // example, 1.4 rounds to 1 but fails the equality check, so it returns null.
            if (valueInteger == value && System.Enum.IsDefined(typeof(PositiveNegative), valueInteger))
            {
                return EnumHelper<PositiveNegative>.GetLocalizedText((PositiveNegative)valueInteger);
            }

            return null;
        }

        /// <summary>
        /// Returns Unknown when the value or the range is missing. Otherwise Low is checked before
        /// High and both bounds are inclusive: with a range of 3 to 6, a value of 2 is Low, 7 is
        /// High and 6 is Normal. A range with no bounds always gives Normal.
        /// </summary>
        private static LabResultInterpretation ComputeLabResultInterpretation(LabResultValueDataContract labResultValue, LabReferenceRangeDataContract referenceRange)
        {
            if (labResultValue == null || referenceRange == null)
                return LabResultInterpretation.Unknown;

            if (referenceRange.MinValue.HasValue
                && labResultValue.Value < referenceRange.MinValue)
            {
                return LabResultInterpretation.Low;
            }

            if (referenceRange.MaxValue.HasValue
                && labResultValue.Value > referenceRange.MaxValue)
            {
                return LabResultInterpretation.High;
            }

            return LabResultInterpretation.Normal;
        }
    }
}
