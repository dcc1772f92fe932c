/*
 * Attribute that attaches a PostalCodeValidator to a single property and passes its message
 * template along.
 */
using System;
using Microsoft.Practices.EnterpriseLibrary.Validation;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;

namespace Infrastructure.DataContract.Validator
{
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false, Inherited = false)]
    public class PostalCodeValidatorAttribute : ValueValidatorAttributeBase
    {
        public bool AllowNull { get; set; }

        /// <summary>
        /// The validator accepts null and empty strings whatever is set on this attribute.
        /// </summary>
        protected override Microsoft.Practices.EnterpriseLibrary.Validation.Validator DoCreateValidator(Type targetType)
        {
            return new PostalCodeValidator(MessageTemplate);
        }

    }
}
