/*
 * Validates field text against the numeric type named by ValidationType, of which only Int16 is
 * handled. For Int16 the text must parse as an Int64 no greater than 32767. Null and empty values
 * pass, and any other ValidationType throws InvalidCastException when validation runs.
 */
using System;
using System.Globalization;
using System.Windows.Controls;
using Pharmacy.Presentation.Resources;


namespace Pharmacy.Presentation.Validator
{
    public class NumericFieldValidator : ValidationRule
    {
        public Type ValidationType { get; set; }

        public string ValidationErrorMessage { get; set; }

        public override ValidationResult Validate(object value, CultureInfo cultureInfo)
        {
            if (value == null)
            {
                return new ValidationResult(true, null);
            }

            var fieldValue = Convert.ToString(value);
           
            if (string.IsNullOrEmpty(fieldValue))
            {
                // Empty text passes; the failing branch applies only when the conversion gave back
                // null.
                return fieldValue != null ? new ValidationResult(true, null) : new ValidationResult(false, Global.FieldMustBeNumeric);
            }
            // The type is matched by its short Name, so ValidationType must be set before the
            // first validation.
            if (ValidationType.Name == "Int16")
            {
                Int64 fldValue = 0;
                if (Int64.TryParse(fieldValue, out fldValue))
                {
                    // Only the upper bound is tested: "32768" fails with ValidationErrorMessage,
                    // "-40000" passes, and "abc" or a number beyond the Int64 range fails with
                    // FieldMustBeNumeric.
                    if (fldValue > 32767)
                    {
                        return new ValidationResult(false, ValidationErrorMessage);
                    }
                    return new ValidationResult(true, null);
                }
                return new ValidationResult(false, Global.FieldMustBeNumeric);
            }
            else
            {
                throw new InvalidCastException(ValidationType.Name + " is not supported");                
            }
        }
    }
}
