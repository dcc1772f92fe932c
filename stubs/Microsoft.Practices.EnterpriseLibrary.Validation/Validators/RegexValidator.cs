// Stand-in for Enterprise Library 5 Validation (Microsoft.Practices.EnterpriseLibrary.Validation.Validators),
// written from the callers in this project: pattern checks on strings.
using System;
using System.Globalization;
using System.Text.RegularExpressions;

namespace Microsoft.Practices.EnterpriseLibrary.Validation.Validators
{
    /// <summary>
    /// Checks that a string matches a regular expression; null fails. Message arguments:
    /// {3} the pattern, {4} the options.
    /// </summary>
    public class RegexValidator : ValueValidator<string>
    {
        public RegexValidator(string pattern)
            : this(pattern, RegexOptions.None, null, false)
        {
        }

        public RegexValidator(string pattern, RegexOptions options)
            : this(pattern, options, null, false)
        {
        }

        public RegexValidator(string pattern, RegexOptions options, string messageTemplate)
            : this(pattern, options, messageTemplate, false)
        {
        }

        private RegexValidator(string pattern, RegexOptions options, string messageTemplate, bool negated)
            : base(messageTemplate, null, negated)
        {
            if (pattern == null)
            {
                throw new ArgumentNullException("pattern");
            }

            Pattern = pattern;
            Options = options;
        }

        public string Pattern { get; private set; }

        public RegexOptions Options { get; private set; }

        protected override void DoValidate(string objectToValidate, object currentTarget, string key, ValidationResults validationResults)
        {
            var matches = objectToValidate != null && Regex.IsMatch(objectToValidate, Pattern, Options);
            if (matches == Negated)
            {
                LogValidationResult(validationResults, GetMessage(objectToValidate, key), currentTarget, key);
            }
        }

        protected override string GetMessage(object objectToValidate, string key)
        {
            return string.Format(CultureInfo.CurrentCulture, MessageTemplate, objectToValidate, key, Tag, Pattern, Options);
        }

        protected override string DefaultNonNegatedMessageTemplate
        {
            get { return "The value must match the regular expression \"{3}\" with options \"{4}\"."; }
        }

        protected override string DefaultNegatedMessageTemplate
        {
            get { return "The value must not match the regular expression \"{3}\" with options \"{4}\"."; }
        }
    }
}
