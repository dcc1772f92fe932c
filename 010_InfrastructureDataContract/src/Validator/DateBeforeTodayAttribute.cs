using System;
using System.ComponentModel.DataAnnotations;
using Infrastructure.DataContract.Resources.Validator;

namespace Infrastructure.DataContract.Validator
{
    /// <summary>
    /// The date must fall before the end of today: a date in the future fails, today passes. A UTC
    /// value is compared by its local date. Null passes.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field, AllowMultiple = false, Inherited = true)]
    public sealed class DateBeforeTodayAttribute : ValidationAttribute
    {
        public DateBeforeTodayAttribute()
            : base(() => StandardValidationMessage.FieldIsInvalid)
        {
        }

        public override bool IsValid(object value)
        {
            if (!(value is DateTime))
            {
                return value == null;
            }

            return LocalDate((DateTime)value) <= DateTime.Today;
        }

        /// <summary>
        /// The calendar day of a date as the local clock shows it.
        /// </summary>
        internal static DateTime LocalDate(DateTime date)
        {
            return (date.Kind == DateTimeKind.Utc ? date.ToLocalTime() : date).Date;
        }
    }
}
