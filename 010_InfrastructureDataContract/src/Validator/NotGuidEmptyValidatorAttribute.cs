using System;

namespace Infrastructure.DataContract.Validator
{
    /// <summary>
    /// Puts a <see cref="NotGuidEmptyValidator"/> on a Guid or Guid? property, in the default rule
    /// set or in the one named.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field, AllowMultiple = true, Inherited = false)]
    public sealed class NotGuidEmptyValidatorAttribute : ValueValidatorAttributeBase
    {
        public NotGuidEmptyValidatorAttribute()
        {
        }

        public NotGuidEmptyValidatorAttribute(string ruleset)
            : base(ruleset)
        {
        }

        protected override Microsoft.Practices.EnterpriseLibrary.Validation.Validator DoCreateValidator(Type targetType)
        {
            return new NotGuidEmptyValidator(null, Negated);
        }
    }
}
