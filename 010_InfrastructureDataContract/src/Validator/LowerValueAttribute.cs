using System;
using System.ComponentModel.DataAnnotations;
using System.Globalization;
using System.Linq;
using Infrastructure.DataContract.Resources.Validator;

namespace Infrastructure.DataContract.Validator
{
    /// <summary>
    /// The lower value of a pair must not be greater than the upper value, the property marked by
    /// <see cref="UpperValueAttribute"/> with the same GroupId. Both are read as numbers (numeric
    /// values or numeric text); when either is missing or not a number, the check passes.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false, Inherited = true)]
    public sealed class LowerValueAttribute : ValidationAttribute
    {
        public LowerValueAttribute()
            : base(() => StandardValidationMessage.FieldIsOutOfRange)
        {
            GroupId = 1;
        }

        public int GroupId { get; set; }

        protected override ValidationResult IsValid(object value, ValidationContext validationContext)
        {
            decimal lower;
            if (validationContext == null || !TryGetNumber(value, out lower))
            {
                return ValidationResult.Success;
            }

            var upperMember = ValidationGroup.Members<UpperValueAttribute>(validationContext.ObjectInstance, a => a.GroupId == GroupId).FirstOrDefault();
            decimal upper;
            if (upperMember.Key == null || !TryGetNumber(upperMember.Key.GetValue(validationContext.ObjectInstance, null), out upper))
            {
                return ValidationResult.Success;
            }

            return lower > upper
                ? new ValidationResult(FormatErrorMessage(validationContext.DisplayName), new[] { validationContext.MemberName })
                : ValidationResult.Success;
        }

        private static bool TryGetNumber(object value, out decimal number)
        {
            number = 0;
            if (value == null)
            {
                return false;
            }

            var text = value as string;
            if (text != null)
            {
                return decimal.TryParse(text.Trim(), NumberStyles.Number, CultureInfo.CurrentCulture, out number);
            }

            try
            {
                number = Convert.ToDecimal(value, CultureInfo.InvariantCulture);
                return true;
            }
            catch (Exception ex) when (ex is InvalidCastException || ex is FormatException || ex is OverflowException)
            {
                return false;
            }
        }
    }
}
