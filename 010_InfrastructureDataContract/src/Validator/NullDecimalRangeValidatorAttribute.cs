using System;
using System.Globalization;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;

namespace Infrastructure.DataContract.Validator
{
    /// <summary>
    /// Puts a range check on a decimal or decimal? property. The bounds are given as text (read with
    /// the invariant culture) because an attribute cannot take a decimal; null passes when
    /// canBeNull is set, which is the default of the parameterless form.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field, AllowMultiple = true, Inherited = false)]
    public sealed class NullDecimalRangeValidatorAttribute : ValueValidatorAttributeBase
    {
        public NullDecimalRangeValidatorAttribute()
        {
            CanBeNull = true;
        }

        public NullDecimalRangeValidatorAttribute(string lowerBound, RangeBoundaryType lowerBoundType, string upperBound, RangeBoundaryType upperBoundType, bool canBeNull)
        {
            MinimumString = lowerBound;
            LowerBoundType = lowerBoundType;
            UpperBoundString = upperBound;
            UpperBoundType = upperBoundType;
            CanBeNull = canBeNull;
        }

        public string MinimumString { get; set; }

        public RangeBoundaryType LowerBoundType { get; set; }

        public string UpperBoundString { get; set; }

        public RangeBoundaryType UpperBoundType { get; set; }

        public bool CanBeNull { get; set; }

        protected override Microsoft.Practices.EnterpriseLibrary.Validation.Validator DoCreateValidator(Type targetType)
        {
            return new NullRangeValidator<decimal>(Parse(MinimumString, LowerBoundType), LowerBoundType, Parse(UpperBoundString, UpperBoundType), UpperBoundType, CanBeNull, null);
        }

        private static decimal Parse(string bound, RangeBoundaryType boundType)
        {
            // An ignored bound needs no value.
            return boundType == RangeBoundaryType.Ignore && string.IsNullOrEmpty(bound)
                ? 0m
                : decimal.Parse(bound, NumberStyles.Number, CultureInfo.InvariantCulture);
        }
    }
}
