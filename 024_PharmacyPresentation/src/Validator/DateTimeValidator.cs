/*
 * Fails any value that is not a DateTime, null included; the value is read as given, with no
 * GetBoundValue unwrapping of a BindingExpression.
 */
using System;
using System.Globalization;
using System.Windows.Controls;
using Pharmacy.Presentation.Resources;

namespace Pharmacy.Presentation.Validator
{
    public class DateTimeValidator : ValidationRule
    {
        public override ValidationResult Validate(object value, CultureInfo cultureInfo)
        {
            var currentDate = value as DateTime?;

            if (!currentDate.HasValue)
            {
                return new ValidationResult(false, Global.DateValidatorMessage);
            }

            return ValidationResult.ValidResult;
        }
    }
}
