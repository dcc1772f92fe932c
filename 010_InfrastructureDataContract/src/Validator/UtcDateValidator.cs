using System;
using Microsoft.Practices.EnterpriseLibrary.Validation;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;
using UtcDateValidatorRes = Infrastructure.DataContract.Resources.Validator.UtcDateValidator;

namespace Infrastructure.DataContract.Validator
{
    /// <summary>
    /// The Datetime must be UTC
    /// </summary>
    public sealed class UtcDateValidator : ValueValidator<DateTime?>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="UtcDateValidator"/> class.
        /// </summary>
        public UtcDateValidator()
            : this((string)null)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="UtcDateValidator"/> class.
        /// </summary>
        /// <param name="messageTemplate">Message template to use when logging results.</param>
        public UtcDateValidator(string messageTemplate)
            : base(messageTemplate, null, negated: false)
        {
        }

        /// <summary>
        /// Null and DateTime.MinValue are skipped; any other value fails unless its Kind is Utc, so
        /// a Local or Unspecified value is reported even when it holds UTC time.
        /// </summary>
        protected override void DoValidate(DateTime? objectToValidate, object currentTarget, string key, ValidationResults validationResults)
        {
            //  Not validate when null
            if (objectToValidate.HasValue && objectToValidate.Value != DateTime.MinValue)
            {
                if (objectToValidate.Value.Kind != DateTimeKind.Utc)
                {
                    LogValidationResult(validationResults, GetMessage(objectToValidate, key), currentTarget, key);
                }
            }
        }

        /// <summary>
        /// Returns early on null so the typed check is never reached with a null value.
        /// </summary>
        public override void DoValidate(object objectToValidate, object currentTarget, string key, ValidationResults validationResults)
        {
            if (objectToValidate != null)
            {
                base.DoValidate(objectToValidate, currentTarget, key, validationResults);
            }
        }

        protected override string DefaultNonNegatedMessageTemplate
        {
            get { return UtcDateValidatorRes.DefaultMessageTemplate; }

        }

        protected override string DefaultNegatedMessageTemplate
        {
            get { return UtcDateValidatorRes.DefaultNegatedMessageTemplate; }
        }
    }
}
