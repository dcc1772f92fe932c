using System;
using System.ComponentModel.DataAnnotations;
using Infrastructure.DataContract.Resources.Validator;

namespace Infrastructure.DataContract.Validator
{
    /// <summary>
    /// Reports a date greater than today: the date may not lie in the future, today still passes.
    /// A UTC value is compared by its local date. Null passes.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field, AllowMultiple = false, Inherited = true)]
    public sealed class DateGreaterThanTodayAttribute : ValidationAttribute
    {
        public DateGreaterThanTodayAttribute()
            : base(() => StandardValidationMessage.FieldIsInvalid)
        {
        }

        public override bool IsValid(object value)
        {
            if (!(value is DateTime))
            {
                return value == null;
            }

            return DateBeforeTodayAttribute.LocalDate((DateTime)value) <= DateTime.Today;
        }
    }
}
