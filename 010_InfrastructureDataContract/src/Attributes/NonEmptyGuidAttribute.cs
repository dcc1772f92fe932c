using System;
using System.ComponentModel.DataAnnotations;

namespace Infrastructure.DataContract.Attributes
{
    /// <summary>
    /// Validates that the given Guid is not <see cref="Guid.Empty"/>
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field, AllowMultiple = false, Inherited = true)]
    public sealed class NonEmptyGuidAttribute : ValidationAttribute
    {
        /// <summary>
        /// Validates that the given value is a valid Guid (Not null) and is not <see cref="Guid.Empty"/>
        /// </summary>
        /// <param name="value">value to validate</param>
        /// <returns><code>true</code> if the value is valid</returns>
        public override bool IsValid(object value)
        {
            // Nullable, boxed or other types all fail, so a null Guid? is rejected just like
            // Guid.Empty, and a string holding a Guid is rejected too.
            return value != null && value is Guid && Guid.Empty != (Guid)value;
        }
    }
}
