using System.Text.RegularExpressions;
using Microsoft.Practices.EnterpriseLibrary.Validation;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;
using NumberSuffixValidatorRes = Infrastructure.DataContract.Resources.Validator.NumberSuffixValidator;

namespace Infrastructure.DataContract.Validator
{
    /// <summary>
    /// Validator for the suffix of a civic number (the "A" of 12-A, the "1/2" of 12-1/2): at most
    /// five letters, digits or slashes. Null or empty input passes.
    /// </summary>
    public sealed class NumberSuffixValidator : ValueValidator<string>
    {
        private static readonly Regex SuffixRegex = new Regex(@"^[A-Za-z0-9/]{1,5}$", RegexOptions.CultureInvariant);

        public NumberSuffixValidator(string messageTemplate)
            : base(messageTemplate, null, false)
        {
        }

        protected override void DoValidate(string objectToValidate, object currentTarget, string key, ValidationResults validationResults)
        {
            if (string.IsNullOrEmpty(objectToValidate))
            {
                return;
            }

            if (!SuffixRegex.IsMatch(objectToValidate))
            {
                LogValidationResult(validationResults, GetMessage(objectToValidate, key), currentTarget, key);
            }
        }

        protected override string DefaultNonNegatedMessageTemplate
        {
            get { return NumberSuffixValidatorRes.DefaultNonNegatedMessageTemplate; }
        }

        protected override string DefaultNegatedMessageTemplate
        {
            get { return NumberSuffixValidatorRes.DefaultNegatedMessageTemplate; }
        }
    }
}
