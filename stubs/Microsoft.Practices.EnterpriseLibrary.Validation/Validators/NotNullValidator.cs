// Stand-in for Enterprise Library 5 Validation (Microsoft.Practices.EnterpriseLibrary.Validation.Validators),
// written from the callers in this project: null checks.
using System;

namespace Microsoft.Practices.EnterpriseLibrary.Validation.Validators
{
    /// <summary>
    /// Fails on null (or, negated, on anything but null).
    /// </summary>
    public class NotNullValidator : ValueValidator
    {
        public NotNullValidator(bool negated, string messageTemplate)
            : base(messageTemplate, null, negated)
        {
        }

        public override void DoValidate(object objectToValidate, object currentTarget, string key, ValidationResults validationResults)
        {
            if ((objectToValidate == null) != Negated)
            {
                LogValidationResult(validationResults, GetMessage(objectToValidate, key), currentTarget, key);
            }
        }

        protected override string DefaultNonNegatedMessageTemplate
        {
            get { return "The value cannot be null."; }
        }

        protected override string DefaultNegatedMessageTemplate
        {
            get { return "The value must be null."; }
        }
    }

    /// <summary>
    /// Puts a <see cref="NotNullValidator"/> on a member.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Parameter, AllowMultiple = false, Inherited = false)]
    public sealed class NotNullValidatorAttribute : ValueValidatorAttribute
    {
        protected override Validator DoCreateValidator(Type targetType)
        {
            return new NotNullValidator(Negated, null);
        }
    }
}
