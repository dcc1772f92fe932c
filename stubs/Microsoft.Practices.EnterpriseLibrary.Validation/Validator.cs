// Stand-in for Enterprise Library 5 Validation (Microsoft.Practices.EnterpriseLibrary.Validation),
// written from the callers in this project: the base of every validator.
using System;
using System.Globalization;

namespace Microsoft.Practices.EnterpriseLibrary.Validation
{
    /// <summary>
    /// Checks a value and logs a <see cref="ValidationResult"/> for each failure. The message is
    /// the template formatted with {0} the value, {1} the key and {2} the tag (subclasses add more).
    /// </summary>
    public abstract class Validator
    {
        private string _messageTemplate;

        protected Validator(string messageTemplate, string tag)
        {
            _messageTemplate = messageTemplate;
            Tag = tag;
        }

        /// <summary>The template set on the validator, else the validator's default one.</summary>
        public string MessageTemplate
        {
            get { return _messageTemplate ?? DefaultMessageTemplate; }
            set { _messageTemplate = value; }
        }

        public string Tag { get; set; }

        protected abstract string DefaultMessageTemplate { get; }

        /// <summary>Validates <paramref name="target"/> as its own current target, with no key.</summary>
        public ValidationResults Validate(object target)
        {
            var validationResults = new ValidationResults();
            DoValidate(target, target, null, validationResults);
            return validationResults;
        }

        /// <summary>
        /// Checks <paramref name="objectToValidate"/>, found as member <paramref name="key"/> of
        /// <paramref name="currentTarget"/>, and adds its failures to <paramref name="validationResults"/>.
        /// </summary>
        public abstract void DoValidate(object objectToValidate, object currentTarget, string key, ValidationResults validationResults);

        protected void LogValidationResult(ValidationResults validationResults, string message, object target, string key)
        {
            validationResults.AddResult(new ValidationResult(message, target, key, Tag, this));
        }

        protected void LogValidationResult(ValidationResults validationResults, string message, object target, string key,
            System.Collections.Generic.IEnumerable<ValidationResult> nestedValidationResults)
        {
            validationResults.AddResult(new ValidationResult(message, target, key, Tag, this, nestedValidationResults));
        }

        protected virtual string GetMessage(object objectToValidate, string key)
        {
            return string.Format(CultureInfo.CurrentCulture, MessageTemplate, objectToValidate, key, Tag);
        }
    }

    /// <summary>
    /// A validator for values of type <typeparamref name="T"/>; a value of another type is logged
    /// as a failure.
    /// </summary>
    public abstract class Validator<T> : Validator
    {
        protected Validator(string messageTemplate, string tag)
            : base(messageTemplate, tag)
        {
        }

        public ValidationResults Validate(T target)
        {
            var validationResults = new ValidationResults();
            DoValidate(target, target, null, validationResults);
            return validationResults;
        }

        public override void DoValidate(object objectToValidate, object currentTarget, string key, ValidationResults validationResults)
        {
            if (objectToValidate == null)
            {
                // null fits a reference or nullable T only.
                if (default(T) == null)
                {
                    DoValidate(default(T), currentTarget, key, validationResults);
                    return;
                }
            }
            else if (objectToValidate is T)
            {
                DoValidate((T)objectToValidate, currentTarget, key, validationResults);
                return;
            }

            LogValidationResult(validationResults,
                string.Format(CultureInfo.CurrentCulture, "The value is not of the type {0} that the validator checks.", typeof(T).FullName),
                currentTarget, key);
        }

        protected abstract void DoValidate(T objectToValidate, object currentTarget, string key, ValidationResults validationResults);
    }
}
