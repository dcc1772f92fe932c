using System;
using Microsoft.Practices.EnterpriseLibrary.Validation;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;
using System.Threading;
using System.Diagnostics.Contracts;
using ValidEnumValidatorRes = Infrastructure.DataContract.Resources.Validator.ValidEnumValidator;

namespace Infrastructure.DataContract.Validator
{
    /// <summary>
    /// Checks that a value equals one of the declared members of an enum type; with negated set, it
    /// reports values that do match a member.
    /// </summary>
    public sealed class ValidEnumValidator : ValueValidator
    {
        private readonly Type _enumType;
        private readonly Lazy<Array> _enumValues;

        /// <summary>
        /// Initializes a new instance of the <see cref="ValidEnumValidator"/> class.
        /// </summary>
        /// <param name="typeEnum">Type to execute this validator.</param>
        public ValidEnumValidator(Type typeEnum)
            : this(typeEnum, false, null)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ValidEnumValidator"/> class.
        /// </summary>
        /// <param name="typeEnum">Type to execute this validator.</param>
        /// <param name="negated">Whether or not the validation should be negated.</param>
        public ValidEnumValidator(Type typeEnum, bool negated)
            : this(typeEnum, negated, null)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ValidEnumValidator"/> class.
        /// </summary>
        /// <param name="typeEnum">Type to execute this validator.</param>
        /// <param name="messageTemplate">Message template for validation failure.</param>
        /// <param name="negated">Whether or not the validation should be negated.</param>
        public ValidEnumValidator(Type typeEnum, bool negated, string messageTemplate)
            : base(messageTemplate, null, negated)
        {
            // The type must be known when the validator is built, so a null or non-enum type fails
            // at construction and never at validation.
            if (typeEnum == null)
            {
                throw new ArgumentNullException("typeEnum");
            }

            if (!typeEnum.IsEnum)
            {
                throw new ArgumentException("The type must be an enumeration", "typeEnum");
            }

            _enumType = typeEnum;
            // GetValues runs on first use. PublicationOnly lets threads race to compute it, but
            // they all end up with one shared array.
            _enumValues = new Lazy<Array>(() => { return System.Enum.GetValues(_enumType); }, LazyThreadSafetyMode.PublicationOnly);
        }

        public override void DoValidate(object objectToValidate, object currentTarget, string key, ValidationResults validationResults)
        {
            var validEnum = false;

            // Equals also compares the boxed types, so an int holding a member's value never
            // matches; the value must be of the enum type itself. A combined flags value that is
            // not declared as a member also fails.
            foreach (var enumValue in _enumValues.Value)
            {
                validEnum = objectToValidate.Equals(enumValue);
                if (validEnum) break;
            }

            // Reports when the match result agrees with Negated: a miss when not negated, or a hit
            // when negated.
            if (!validEnum == !Negated)
            {
                LogValidationResult(validationResults, GetMessage(objectToValidate, key), currentTarget, key);
            }
        }

        protected override string DefaultNonNegatedMessageTemplate
        {
            get { return ValidEnumValidatorRes.DefaultNonNegatedMessageTemplate; }
        }

        protected override string DefaultNegatedMessageTemplate
        {
            get { return ValidEnumValidatorRes.DefaultNegatedMessageTemplate; }
        }
    }
}
