/*
 * Attribute that attaches a UtcDateValidator, which flags date values whose Kind is not UTC.
 */
using System;
using Microsoft.Practices.EnterpriseLibrary.Validation;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;

namespace Infrastructure.DataContract.Validator
{
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = true, Inherited = false)]
    public sealed class UtcDateValidatorAttribute : ValueValidatorAttributeBase
    {
        protected override Microsoft.Practices.EnterpriseLibrary.Validation.Validator DoCreateValidator(Type targetType)
        {
            // No message template is passed, so failures use the validator's default resource
            // message.
            return new UtcDateValidator();
        }
    }
}
