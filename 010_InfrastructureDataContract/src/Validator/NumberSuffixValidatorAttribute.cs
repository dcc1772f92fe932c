/*
 * Attribute that attaches a NumberSuffixValidator, built with this attribute's message template,
 * to a property.
 */
using System;
using Microsoft.Practices.EnterpriseLibrary.Validation;

namespace Infrastructure.DataContract.Validator
{
    /// <summary>
    /// AllowMultiple allows the attribute to be stacked on one property.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = true, Inherited = false)]
    public sealed class NumberSuffixValidatorAttribute : ValueValidatorAttributeBase
    {
        protected override Microsoft.Practices.EnterpriseLibrary.Validation.Validator DoCreateValidator(Type targetType)
        {
            return new NumberSuffixValidator(MessageTemplate);
        }
    }
}
