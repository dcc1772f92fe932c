/*
 * A WPF validation rule that fails a date lying before MinDate or, when MaxDate is set, after
 * MaxDate. The value is read through GetBoundValue, so it works with either a raw value or a
 * BindingExpression. The error text names both bounds when there is a maximum and only the minimum
 * otherwise, each formatted for the culture passed in.
 */
using System;
using System.Globalization;
using System.Windows.Controls;
using Infrastructure.DataContract.Formatter;
using Pharmacy.Presentation.Resources;

namespace Pharmacy.Presentation.Validator
{
    public class DateRangeValidator : ValidationRule
    {
        /// <summary>
        /// Lower bound in effect until MinDate is set, for example from XAML.
        /// </summary>
        private static readonly DateTime _defaultMinimumValidDate = new DateTime(1900, 01, 01);
        private DateTime _minDate = _defaultMinimumValidDate;

        public DateTime MinDate
        {
            get { return _minDate; }
            set { _minDate = value; }
        }

        public DateTime? MaxDate { get; set; }

        public override ValidationResult Validate(object value, CultureInfo cultureInfo)
        {
            // Anything that is not a DateTime, null included, becomes an empty DateTime? and
            // passes, so this rule never demands a value. The bounds are inclusive: a date equal
            // to MinDate or MaxDate passes.
            var currentDate = this.GetBoundValue(value) as DateTime?;

            if (currentDate.HasValue &&
               (currentDate < MinDate || (MaxDate.HasValue && currentDate > MaxDate.Value)))
            {
                return new ValidationResult(false, GetValidationMessage(cultureInfo));
            }

            return ValidationResult.ValidResult;
        }

        private string GetValidationMessage(CultureInfo cultureInfo)
        {
            if (MaxDate.HasValue)
            {
                return string.Format(Global.DateRangeInvalid, DateTimeFormatter.GetLocalizedDate(MinDate, cultureInfo), DateTimeFormatter.GetLocalizedDate(MaxDate.Value, cultureInfo));
            }
            return string.Format(Global.DateMinInvalid, DateTimeFormatter.GetLocalizedDate(MinDate, cultureInfo));
        }
    }
}
