using System;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;

namespace Infrastructure.DataContract.Validator
{
    /// <summary>
    /// Puts a range check on a float or float? property; null passes when canBeNull is set.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field, AllowMultiple = true, Inherited = false)]
    public sealed class NullSingleRangeValidatorAttribute : ValueValidatorAttributeBase
    {
        private readonly float _lowerBound;
        private readonly RangeBoundaryType _lowerBoundType;
        private readonly float _upperBound;
        private readonly RangeBoundaryType _upperBoundType;
        private readonly bool _canBeNull;

        public NullSingleRangeValidatorAttribute(float lowerBound, RangeBoundaryType lowerBoundType, float upperBound, RangeBoundaryType upperBoundType, bool canBeNull)
        {
            _lowerBound = lowerBound;
            _lowerBoundType = lowerBoundType;
            _upperBound = upperBound;
            _upperBoundType = upperBoundType;
            _canBeNull = canBeNull;
        }

        protected override Microsoft.Practices.EnterpriseLibrary.Validation.Validator DoCreateValidator(Type targetType)
        {
            return new NullRangeValidator<float>(_lowerBound, _lowerBoundType, _upperBound, _upperBoundType, _canBeNull, null);
        }
    }
}
