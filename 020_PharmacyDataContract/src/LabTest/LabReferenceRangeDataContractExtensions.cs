/*
 * Turns a lab reference range into display text. It picks one of three formats depending on which
 * bounds are present and appends the localized unit. It can also prefix a value name and add the
 * reference in parentheses.
 */
using Infrastructure.Common.Extension;
using Infrastructure.DataContract.Enum;

namespace Pharmacy.DataContract.LabTest
{
    public static class LabReferenceRangeDataContractExtensions
    {
        public static string DisplayValue(this LabReferenceRangeDataContract labReferenceRange,
            bool includeReference = false, string valueName = "")
        {
            // Returns null rather than an empty string when the range is missing or has neither
            // bound, so callers must handle null.
            if (labReferenceRange == null || (!labReferenceRange.MinValue.HasValue && !labReferenceRange.MaxValue.HasValue)) return null;

            // A non-empty valueName such as "A" starts the text with "A: ". A whitespace-only name
            // is not empty, so it is still prefixed.
            string displayValue = !string.IsNullOrEmpty(valueName) ? $"{valueName}: " : string.Empty;

            // A lower bound alone gives ">= min unit" and an upper bound alone gives "<= max
            // unit". Both bounds give "min - max unit".
            if (labReferenceRange.MinValue.HasValue && !labReferenceRange.MaxValue.HasValue)
            {
                displayValue += $">= {labReferenceRange.MinValue.Value.ToMaximumOfTwoDigits()} {labReferenceRange.Unit.GetLocalizedTextExclusion()}";
            }
            else if (labReferenceRange.MaxValue.HasValue && !labReferenceRange.MinValue.HasValue)
            {
                displayValue += $"<= {labReferenceRange.MaxValue.Value.ToMaximumOfTwoDigits()} {labReferenceRange.Unit.GetLocalizedTextExclusion()}";
            }
            else
            {
                displayValue += $"{labReferenceRange.MinValue.Value.ToMaximumOfTwoDigits()} - {labReferenceRange.MaxValue.Value.ToMaximumOfTwoDigits()} {labReferenceRange.Unit.GetLocalizedTextExclusion()}";
            }

            // The reference is appended only when includeReference is true and the reference has
            // visible text, e.g. "min - max unit (ref)".
            if (includeReference && !string.IsNullOrWhiteSpace(labReferenceRange.Reference))
            {
                displayValue = $"{displayValue} ({labReferenceRange.Reference})";
            }

            return displayValue;
        }
    }
}
