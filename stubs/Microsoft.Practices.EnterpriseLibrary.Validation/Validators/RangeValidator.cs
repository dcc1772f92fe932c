// Stand-in for Enterprise Library 5 Validation (Microsoft.Practices.EnterpriseLibrary.Validation.Validators),
// written from the callers in this project: range checks on comparable values.
using System;
using System.Globalization;

namespace Microsoft.Practices.EnterpriseLibrary.Validation.Validators
{
    /// <summary>
    /// Checks that a comparable value lies between two bounds; null fails. Message arguments:
    /// {3} lower bound, {4} its type, {5} upper bound, {6} its type.
    /// </summary>
    public class RangeValidator<T> : ValueValidator<T>
        where T : IComparable
    {
        public RangeValidator(T lowerBound, RangeBoundaryType lowerBoundType, T upperBound, RangeBoundaryType upperBoundType)
            : this(lowerBound, lowerBoundType, upperBound, upperBoundType, null, false)
        {
        }

        public RangeValidator(T lowerBound, RangeBoundaryType lowerBoundType, T upperBound, RangeBoundaryType upperBoundType,
            string messageTemplate, bool negated)
            : base(messageTemplate, null, negated)
        {
            if (lowerBoundType != RangeBoundaryType.Ignore && upperBoundType != RangeBoundaryType.Ignore
                && lowerBound != null && lowerBound.CompareTo(upperBound) > 0)
            {
                throw new ArgumentException("The lower bound is greater than the upper bound.", "lowerBound");
            }

            LowerBound = lowerBound;
            LowerBoundType = lowerBoundType;
            UpperBound = upperBound;
            UpperBoundType = upperBoundType;
        }

        public T LowerBound { get; private set; }

        public RangeBoundaryType LowerBoundType { get; private set; }

        public T UpperBound { get; private set; }

        public RangeBoundaryType UpperBoundType { get; private set; }

        /// <summary>True when <paramref name="value"/> is not null and lies within the bounds.</summary>
        protected bool IsInRange(T value)
        {
            if (value == null)
            {
                return false;
            }

            if (LowerBoundType != RangeBoundaryType.Ignore)
            {
                var lower = value.CompareTo(LowerBound);
                if (lower < 0 || (lower == 0 && LowerBoundType == RangeBoundaryType.Exclusive))
                {
                    return false;
                }
            }

            if (UpperBoundType != RangeBoundaryType.Ignore)
            {
                var upper = value.CompareTo(UpperBound);
                if (upper > 0 || (upper == 0 && UpperBoundType == RangeBoundaryType.Exclusive))
                {
                    return false;
                }
            }

            return true;
        }

        protected override void DoValidate(T objectToValidate, object currentTarget, string key, ValidationResults validationResults)
        {
            if (IsInRange(objectToValidate) == Negated)
            {
                LogValidationResult(validationResults, GetMessage(objectToValidate, key), currentTarget, key);
            }
        }

        protected override string GetMessage(object objectToValidate, string key)
        {
            return string.Format(CultureInfo.CurrentCulture, MessageTemplate, objectToValidate, key, Tag,
                LowerBound, LowerBoundType, UpperBound, UpperBoundType);
        }

        protected override string DefaultNonNegatedMessageTemplate
        {
            get { return "The value must fall within the range \"{3}\" ({4}) - \"{5}\" ({6})."; }
        }

        protected override string DefaultNegatedMessageTemplate
        {
            get { return "The value must not fall within the range \"{3}\" ({4}) - \"{5}\" ({6})."; }
        }
    }

    /// <summary>
    /// Range check on any comparable value; the bounds must be of the value's type.
    /// </summary>
    public class RangeValidator : RangeValidator<IComparable>
    {
        public RangeValidator(IComparable lowerBound, RangeBoundaryType lowerBoundType, IComparable upperBound, RangeBoundaryType upperBoundType,
            string messageTemplate, bool negated)
            : base(lowerBound, lowerBoundType, upperBound, upperBoundType, messageTemplate, negated)
        {
        }
    }

    /// <summary>
    /// Puts a <see cref="RangeValidator"/> on a member; the bounds are converted to the member's
    /// type (the underlying type of a nullable), so int bounds also serve a long or byte property.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Parameter, AllowMultiple = true, Inherited = false)]
    public sealed class RangeValidatorAttribute : ValueValidatorAttribute
    {
        private readonly IComparable _lowerBound;
        private readonly RangeBoundaryType _lowerBoundType;
        private readonly IComparable _upperBound;
        private readonly RangeBoundaryType _upperBoundType;

        public RangeValidatorAttribute(int lowerBound, RangeBoundaryType lowerBoundType, int upperBound, RangeBoundaryType upperBoundType)
            : this((IComparable)lowerBound, lowerBoundType, upperBound, upperBoundType)
        {
        }

        public RangeValidatorAttribute(long lowerBound, RangeBoundaryType lowerBoundType, long upperBound, RangeBoundaryType upperBoundType)
            : this((IComparable)lowerBound, lowerBoundType, upperBound, upperBoundType)
        {
        }

        private RangeValidatorAttribute(IComparable lowerBound, RangeBoundaryType lowerBoundType, IComparable upperBound, RangeBoundaryType upperBoundType)
        {
            _lowerBound = lowerBound;
            _lowerBoundType = lowerBoundType;
            _upperBound = upperBound;
            _upperBoundType = upperBoundType;
        }

        /// <summary>The lower bound as given.</summary>
        public IComparable LowerBound
        {
            get { return _lowerBound; }
        }

        /// <summary>The upper bound as given.</summary>
        public IComparable UpperBound
        {
            get { return _upperBound; }
        }

        protected override Validator DoCreateValidator(Type targetType)
        {
            var valueType = Nullable.GetUnderlyingType(targetType) ?? targetType;
            return new RangeValidator(ConvertBound(_lowerBound, valueType), _lowerBoundType,
                ConvertBound(_upperBound, valueType), _upperBoundType, null, Negated);
        }

        private static IComparable ConvertBound(IComparable bound, Type valueType)
        {
            if (bound == null || bound.GetType() == valueType || !typeof(IConvertible).IsAssignableFrom(valueType)
                || !typeof(IComparable).IsAssignableFrom(valueType) || valueType.IsEnum)
            {
                return bound;
            }

            try
            {
                return (IComparable)Convert.ChangeType(bound, valueType, CultureInfo.InvariantCulture);
            }
            catch (OverflowException)
            {
                // A bound beyond the member type's own range (int.MaxValue on a short) is kept at
                // that type's limit.
                var limit = valueType.GetField(Convert.ToDouble(bound, CultureInfo.InvariantCulture) < 0 ? "MinValue" : "MaxValue");
                return limit != null ? (IComparable)limit.GetValue(null) : bound;
            }
        }
    }
}
