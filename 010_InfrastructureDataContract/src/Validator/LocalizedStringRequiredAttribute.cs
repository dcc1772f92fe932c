using System;
using System.ComponentModel.DataAnnotations;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Resources.Validator;

namespace Infrastructure.DataContract.Validator
{
    /// <summary>
    /// Requires a <see cref="StringDataContract"/> to hold text that is not blank: in at least one
    /// language, or in both English and French when IsAllStringRequired is set.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field, AllowMultiple = false, Inherited = true)]
    public sealed class LocalizedStringRequiredAttribute : ValidationAttribute
    {
        public LocalizedStringRequiredAttribute()
            : base(() => StandardValidationMessage.FieldIsRequired)
        {
        }

        /// <summary>
        /// When set, English and French must both be filled.
        /// </summary>
        public bool IsAllStringRequired { get; set; }

        public override bool IsValid(object value)
        {
            var localizedString = value as StringDataContract;
            if (localizedString == null)
            {
                return false;
            }

            if (IsAllStringRequired)
            {
                return !string.IsNullOrWhiteSpace(localizedString.English) && !string.IsNullOrWhiteSpace(localizedString.French);
            }

            return localizedString.HasValue;
        }
    }
}
