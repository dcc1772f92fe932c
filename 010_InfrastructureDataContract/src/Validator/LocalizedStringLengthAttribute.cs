using System;
using System.ComponentModel.DataAnnotations;
using System.Globalization;
using System.Linq;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Resources.Validator;

namespace Infrastructure.DataContract.Validator
{
    /// <summary>
    /// Limits the length of the text of every language of a <see cref="StringDataContract"/>.
    /// Null passes. The message gets {0} the field name and {1} the maximum length.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field, AllowMultiple = false, Inherited = true)]
    public sealed class LocalizedStringLengthAttribute : ValidationAttribute
    {
        public LocalizedStringLengthAttribute(int maximumLength)
            : base(() => StandardValidationMessage.FieldIsTooLong)
        {
            MaximumLength = maximumLength;
        }

        public int MaximumLength { get; private set; }

        public override bool IsValid(object value)
        {
            var localizedString = value as StringDataContract;
            if (localizedString == null || localizedString.Languages == null)
            {
                return value == null || localizedString != null;
            }

            return localizedString.Languages.Values.All(text => text == null || text.Length <= MaximumLength);
        }

        public override string FormatErrorMessage(string name)
        {
            return string.Format(CultureInfo.CurrentCulture, ErrorMessageString, name, MaximumLength);
        }
    }
}
