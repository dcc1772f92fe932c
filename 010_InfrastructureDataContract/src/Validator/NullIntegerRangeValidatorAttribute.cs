using System;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;

namespace Infrastructure.DataContract.Validator
{
    /// <summary>
    /// Puts a range check on an int or int? property; null passes when canBeNull is set.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field, AllowMultiple = true, Inherited = false)]
    public sealed class NullIntegerRangeValidatorAttribute : ValueValidatorAttributeBase
    {
        private readonly int _lowerBound;
        private readonly RangeBoundaryType _lowerBoundType;
        private readonly int _upperBound;
        private readonly RangeBoundaryType _upperBoundType;
        private readonly bool _canBeNull;

        public NullIntegerRangeValidatorAttribute(int lowerBound, RangeBoundaryType lowerBoundType, int upperBound, RangeBoundaryType upperBoundType, bool canBeNull)
        {
            _lowerBound = lowerBound;
            _lowerBoundType = lowerBoundType;
            _upperBound = upperBound;
            _upperBoundType = upperBoundType;
            _canBeNull = canBeNull;
        }

        protected override Microsoft.Practices.EnterpriseLibrary.Validation.Validator DoCreateValidator(Type targetType)
        {
            return new NullRangeValidator<int>(_lowerBound, _lowerBoundType, _upperBound, _upperBoundType, _canBeNull, null);
        }
    }
}
