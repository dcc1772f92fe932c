using System;
using System.ComponentModel.DataAnnotations;
using System.Globalization;
using Infrastructure.DataContract.Resources.Validator;

namespace Infrastructure.DataContract.Validator
{
    /// <summary>
    /// A number kept as text: when the text is not blank it must be a whole number between the
    /// minimum and the maximum, both included. Null and blank text pass. The message gets {0} the
    /// field name, {1} the minimum and {2} the maximum.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field, AllowMultiple = false, Inherited = true)]
    public class NullStringRangeAttribute : ValidationAttribute
    {
        public NullStringRangeAttribute(int minimum, int maximum)
            : this((long)minimum, maximum)
        {
        }

        protected NullStringRangeAttribute(long minimum, long maximum)
            : base(() => StandardValidationMessage.FieldIsOutOfRange)
        {
            Minimum = minimum;
            Maximum = maximum;
        }

        public long Minimum { get; private set; }

        public long Maximum { get; private set; }

        public override bool IsValid(object value)
        {
            var text = value as string;
            if (value == null || (text != null && string.IsNullOrWhiteSpace(text)))
            {
                return true;
            }

            long number;
            if (!long.TryParse(Convert.ToString(value, CultureInfo.InvariantCulture).Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out number))
            {
                return false;
            }

            return number >= Minimum && number <= Maximum;
        }

        public override string FormatErrorMessage(string name)
        {
            return string.Format(CultureInfo.CurrentCulture, ErrorMessageString, name, Minimum, Maximum);
        }
    }
}
