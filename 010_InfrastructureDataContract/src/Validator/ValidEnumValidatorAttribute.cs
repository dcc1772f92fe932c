/*
 * Attribute that attaches a ValidEnumValidator for the property's own type, so only defined enum
 * members pass.
 */
using System;
using Microsoft.Practices.EnterpriseLibrary.Validation;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;

namespace Infrastructure.DataContract.Validator
{
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = true, Inherited = false)]
    public sealed class ValidEnumValidatorAttribute : ValueValidatorAttributeBase
    {
        protected override Microsoft.Practices.EnterpriseLibrary.Validation.Validator DoCreateValidator(Type targetType)
        {
            // The property type becomes the enum type. ValidEnumValidator throws ArgumentException
            // for a type that is not an enum, and Negated inverts the check.
            return new ValidEnumValidator(targetType, Negated, MessageTemplate);
        }
    }
}
