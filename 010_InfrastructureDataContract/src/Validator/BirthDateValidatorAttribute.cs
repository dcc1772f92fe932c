using System;

namespace Infrastructure.DataContract.Validator
{
    /// <summary>
    /// Puts a <see cref="BirthDateValidator"/> on a DateTime or DateTime? property.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field, AllowMultiple = false, Inherited = false)]
    public sealed class BirthDateValidatorAttribute : ValueValidatorAttributeBase
    {
        /// <summary>
        /// Lets a missing birth date pass.
        /// </summary>
        public bool AllowNull { get; set; }

        protected override Microsoft.Practices.EnterpriseLibrary.Validation.Validator DoCreateValidator(Type targetType)
        {
            return new BirthDateValidator(AllowNull, null);
        }
    }
}
