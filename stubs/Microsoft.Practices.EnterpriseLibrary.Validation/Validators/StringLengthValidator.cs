// Stand-in for Enterprise Library 5 Validation (Microsoft.Practices.EnterpriseLibrary.Validation.Validators),
// written from the callers in this project: string length checks.
using System;
using System.Globalization;

namespace Microsoft.Practices.EnterpriseLibrary.Validation.Validators
{
    /// <summary>
    /// Checks a string's length against bounds; null fails. Message arguments: {3} lower bound,
    /// {4} its type, {5} upper bound, {6} its type.
    /// </summary>
    public class StringLengthValidator : ValueValidator<string>
    {
        private readonly RangeValidator<int> _lengthRange;

        public StringLengthValidator(int lowerBound, RangeBoundaryType lowerBoundType, int upperBound, RangeBoundaryType upperBoundType,
            string messageTemplate, bool negated)
            : base(messageTemplate, null, negated)
        {
            _lengthRange = new RangeValidator<int>(lowerBound, lowerBoundType, upperBound, upperBoundType);
        }

        protected override void DoValidate(string objectToValidate, object currentTarget, string key, ValidationResults validationResults)
        {
            var inRange = objectToValidate != null && _lengthRange.Validate(objectToValidate.Length).IsValid;
            if (inRange == Negated)
            {
                LogValidationResult(validationResults, GetMessage(objectToValidate, key), currentTarget, key);
            }
        }

        protected override string GetMessage(object objectToValidate, string key)
        {
            return string.Format(CultureInfo.CurrentCulture, MessageTemplate, objectToValidate, key, Tag,
                _lengthRange.LowerBound, _lengthRange.LowerBoundType, _lengthRange.UpperBound, _lengthRange.UpperBoundType);
        }

        protected override string DefaultNonNegatedMessageTemplate
        {
            get { return "The length of the value must fall within the range \"{3}\" ({4}) - \"{5}\" ({6})."; }
        }

        protected override string DefaultNegatedMessageTemplate
        {
            get { return "The length of the value must not fall within the range \"{3}\" ({4}) - \"{5}\" ({6})."; }
        }
    }

    /// <summary>
    /// Puts a <see cref="StringLengthValidator"/> on a string member.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Parameter, AllowMultiple = true, Inherited = false)]
    public sealed class StringLengthValidatorAttribute : ValueValidatorAttribute
    {
        private readonly int _lowerBound;
        private readonly int _upperBound;

        /// <summary>The length must lie between both bounds, bounds included.</summary>
        public StringLengthValidatorAttribute(int lowerBound, int upperBound)
        {
            _lowerBound = lowerBound;
            _upperBound = upperBound;
        }

        protected override Validator DoCreateValidator(Type targetType)
        {
            return new StringLengthValidator(_lowerBound, RangeBoundaryType.Inclusive, _upperBound, RangeBoundaryType.Inclusive, null, Negated);
        }
    }
}
