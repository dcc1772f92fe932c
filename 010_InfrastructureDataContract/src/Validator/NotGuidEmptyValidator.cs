using System;
using Microsoft.Practices.EnterpriseLibrary.Validation;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;
using NotGuidEmptyValidatorRes = Infrastructure.DataContract.Resources.Validator.NotGuidEmptyValidator;

namespace Infrastructure.DataContract.Validator
{
    /// <summary>
    /// A Guid must not be <see cref="Guid.Empty"/>. Null (a Guid? left unset) passes; with negated
    /// set, only Guid.Empty passes.
    /// </summary>
    public sealed class NotGuidEmptyValidator : ValueValidator<Guid?>
    {
        public NotGuidEmptyValidator()
            : this(null, false)
        {
        }

        public NotGuidEmptyValidator(string messageTemplate, bool negated)
            : base(messageTemplate, null, negated)
        {
        }

        protected override void DoValidate(Guid? objectToValidate, object currentTarget, string key, ValidationResults validationResults)
        {
            if (!objectToValidate.HasValue)
            {
                return;
            }

            if ((objectToValidate.Value == Guid.Empty) != Negated)
            {
                LogValidationResult(validationResults, GetMessage(objectToValidate, key), currentTarget, key);
            }
        }

        protected override string DefaultNonNegatedMessageTemplate
        {
            get { return NotGuidEmptyValidatorRes.DefaultNonNegatedMessageTemplate; }
        }

        protected override string DefaultNegatedMessageTemplate
        {
            get { return NotGuidEmptyValidatorRes.DefaultNegatedMessageTemplate; }
        }
    }
}
