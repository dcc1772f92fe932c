using System;
using Microsoft.Practices.EnterpriseLibrary.Validation;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;
using BirthDateValidatorRes = Infrastructure.DataContract.Resources.Validator.BirthDateValidator;

namespace Infrastructure.DataContract.Validator
{
    /// <summary>
    /// A birth date may not lie in the future (a UTC value is compared by its local date). A null
    /// date passes only when allowNull is set.
    /// </summary>
    public sealed class BirthDateValidator : ValueValidator<DateTime?>
    {
        private readonly bool _allowNull;

        public BirthDateValidator(bool allowNull, string messageTemplate)
            : base(messageTemplate, null, false)
        {
            _allowNull = allowNull;
        }

        protected override void DoValidate(DateTime? objectToValidate, object currentTarget, string key, ValidationResults validationResults)
        {
            var valid = objectToValidate.HasValue
                ? DateBeforeTodayAttribute.LocalDate(objectToValidate.Value) <= DateTime.Today
                : _allowNull;
            if (!valid)
            {
                LogValidationResult(validationResults, GetMessage(objectToValidate, key), currentTarget, key);
            }
        }

        protected override string DefaultNonNegatedMessageTemplate
        {
            get { return BirthDateValidatorRes.DefaultNonNegatedMessageTemplate; }
        }

        protected override string DefaultNegatedMessageTemplate
        {
            get { return BirthDateValidatorRes.DefaultNegatedMessageTemplate; }
        }
    }
}
