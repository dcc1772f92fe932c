using System;
using System.Globalization;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;

namespace Infrastructure.DataContract.Validator
{
    /// <summary>
    /// Puts a range check on a short or short? property, with the bounds given as numbers or, in the
    /// parameterless form, as text. Null passes when canBeNull is set, the default of the
    /// parameterless form.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field, AllowMultiple = true, Inherited = false)]
    public sealed class NullShortRangeValidatorAttribute : ValueValidatorAttributeBase
    {
        public NullShortRangeValidatorAttribute()
        {
            CanBeNull = true;
        }

        public NullShortRangeValidatorAttribute(short lowerBound, RangeBoundaryType lowerBoundType, short upperBound, RangeBoundaryType upperBoundType, bool canBeNull)
        {
            MinimumString = lowerBound.ToString(CultureInfo.InvariantCulture);
            LowerBoundType = lowerBoundType;
            UpperBoundString = upperBound.ToString(CultureInfo.InvariantCulture);
            UpperBoundType = upperBoundType;
            CanBeNull = canBeNull;
        }

        public string MinimumString { get; set; }

        public RangeBoundaryType LowerBoundType { get; set; }

        public string UpperBoundString { get; set; }

        public RangeBoundaryType UpperBoundType { get; set; }

        public bool CanBeNull { get; set; }

        /// <summary>
        /// The lower bound as a number; 0 when none is given.
        /// </summary>
        public short LowerBound
        {
            get { return Parse(MinimumString); }
        }

        /// <summary>
        /// The upper bound as a number; 0 when none is given.
        /// </summary>
        public short UpperBound
        {
            get { return Parse(UpperBoundString); }
        }

        protected override Microsoft.Practices.EnterpriseLibrary.Validation.Validator DoCreateValidator(Type targetType)
        {
            return new NullRangeValidator<short>(Parse(MinimumString), LowerBoundType, Parse(UpperBoundString), UpperBoundType, CanBeNull, null);
        }

        private static short Parse(string bound)
        {
            return string.IsNullOrEmpty(bound) ? (short)0 : short.Parse(bound, NumberStyles.Integer, CultureInfo.InvariantCulture);
        }
    }
}
