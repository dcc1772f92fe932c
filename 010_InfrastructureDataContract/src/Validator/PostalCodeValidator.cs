/*
 * Validates Canadian postal codes written as six characters with no separator, as letter, digit,
 * letter, digit, letter, digit, in either case. Null or empty input always passes, both in
 * DoValidate and in the static IsPostalCodeValid. Format failures are reported with the given
 * message template or, when none is set, with the format error resource.
 */
using System.Text.RegularExpressions;
using Microsoft.Practices.EnterpriseLibrary.Validation;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;
using PostalCodeValidatorRes = Infrastructure.DataContract.Resources.Validator.PostalCodeValidator;

namespace Infrastructure.DataContract.Validator
{
    /// <summary>
    /// Validator for a canadian postal code
    /// </summary>
    public class PostalCodeValidator : ValueValidator<string>
    {
        /// <summary>
        /// Initializes new instance of <see cref="PostalCodeValidator"/> class.
        /// </summary>
        public PostalCodeValidator()
            : this(null)
        {
        }

        /// <summary>
        /// Initializes new instance of <see cref="PostalCodeValidator"/> class.
        /// </summary>
        public PostalCodeValidator(string messageTemplate)
            : base(messageTemplate, null, false)
        {
        }

        /// <summary>
        /// The check is delegated to a RegexValidator, and its results are merged into the caller's
        /// results.
        /// </summary>
        protected override void DoValidate(string objectToValidate, object currentTarget, string key, ValidationResults validationResults)
        {
            // An empty value is accepted here. Requiring a value is left to other validators.
            if (string.IsNullOrEmpty(objectToValidate))
            {
                return;
            }

            // The anchors ^ and $ require exactly six characters. "a1b2c3" passes because of
            // IgnoreCase, while "A1B 2C3" fails on the space.
            var postalCodeRegexValidator = new RegexValidator(@"^[A-Z]\d[A-Z]\d[A-Z]\d$", RegexOptions.IgnoreCase | RegexOptions.ExplicitCapture | RegexOptions.Singleline | RegexOptions.CultureInvariant, MessageTemplate);

            // Any failures from the inner validator are copied into validationResults, using
            // MessageTemplate as the message.
            validationResults.AddAllResults(postalCodeRegexValidator.Validate(objectToValidate));
        }

        protected override string DefaultNonNegatedMessageTemplate
        {
            get { return PostalCodeValidatorRes.PostalCodeFormatError; }
        }

        protected override string DefaultNegatedMessageTemplate
        {
            get { return PostalCodeValidatorRes.PostalCodeFormatError; }
        }

        /// <summary>
        /// Gives the same answer as DoValidate but as a bool, without creating an attribute or
        /// collecting results.
        /// </summary>
        public static bool IsPostalCodeValid(string postalCode)
        {
            if (string.IsNullOrEmpty(postalCode))
                return true;

            var postalCodeRegexValidator = new RegexValidator(@"^[A-Z]\d[A-Z]\d[A-Z]\d$", RegexOptions.IgnoreCase | RegexOptions.ExplicitCapture | RegexOptions.Singleline | RegexOptions.CultureInvariant);

            // The inner validator is given no message template because only IsValid is read.
            var validationResults = postalCodeRegexValidator.Validate(postalCode);
            return validationResults.IsValid;
        }
    }
}
