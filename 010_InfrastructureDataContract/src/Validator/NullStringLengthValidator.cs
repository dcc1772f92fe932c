using System;
using System.Globalization;
using Microsoft.Practices.EnterpriseLibrary.Validation;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;
using NullStringLengthValidatorRes = Infrastructure.DataContract.Resources.Validator.NullStringLengthValidator;

namespace Infrastructure.DataContract.Validator
{
    /// <summary>
    /// Limits the length of a string that may be missing. A null string, or a blank one when
    /// ensureValue is set, counts as missing and passes only when canBeNull is set; any other
    /// string must not be longer than the upper bound. The message gets {3} the upper bound.
    /// </summary>
    public sealed class NullStringLengthValidator : ValueValidator<string>
    {
        private readonly int _upperBound;
        private readonly bool _canBeNull;
        private readonly bool _ensureValue;

        public NullStringLengthValidator(int upperBound, bool canBeNull, bool ensureValue, string messageTemplate)
            : base(messageTemplate, null, false)
        {
            _upperBound = upperBound;
            _canBeNull = canBeNull;
            _ensureValue = ensureValue;
        }

        protected override void DoValidate(string objectToValidate, object currentTarget, string key, ValidationResults validationResults)
        {
            var missing = objectToValidate == null || (_ensureValue && objectToValidate.Trim().Length == 0);
            var valid = missing ? _canBeNull : objectToValidate.Length <= _upperBound;
            if (!valid)
            {
                LogValidationResult(validationResults, GetMessage(objectToValidate, key), currentTarget, key);
            }
        }

        protected override string GetMessage(object objectToValidate, string key)
        {
            return string.Format(CultureInfo.CurrentCulture, MessageTemplate, objectToValidate, key, Tag, _upperBound);
        }

        protected override string DefaultNonNegatedMessageTemplate
        {
            get { return NullStringLengthValidatorRes.DefaultNonNegatedMessageTemplate; }
        }

        protected override string DefaultNegatedMessageTemplate
        {
            get { return NullStringLengthValidatorRes.DefaultNegatedMessageTemplate; }
        }
    }
}
