using System;
using Microsoft.Practices.EnterpriseLibrary.Validation;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;

namespace Infrastructure.DataContract.Validator
{
    /// <summary>
    /// A range check on a value that may be null (a nullable property): null passes when canBeNull
    /// is set and fails otherwise; any other value must lie within the bounds.
    /// </summary>
    public sealed class NullRangeValidator<T> : RangeValidator<T>
        where T : IComparable
    {
        private readonly bool _canBeNull;

        public NullRangeValidator(T lowerBound, RangeBoundaryType lowerBoundType, T upperBound, RangeBoundaryType upperBoundType, bool canBeNull, string messageTemplate)
            : base(lowerBound, lowerBoundType, upperBound, upperBoundType, messageTemplate, false)
        {
            _canBeNull = canBeNull;
        }

        public override void DoValidate(object objectToValidate, object currentTarget, string key, ValidationResults validationResults)
        {
            if (objectToValidate == null)
            {
                if (!_canBeNull)
                {
                    LogValidationResult(validationResults, GetMessage(null, key), currentTarget, key);
                }

                return;
            }

            base.DoValidate(objectToValidate, currentTarget, key, validationResults);
        }
    }
}
