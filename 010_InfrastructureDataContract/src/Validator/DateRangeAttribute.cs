using System;
using System.ComponentModel.DataAnnotations;
using System.Data.SqlTypes;
using Infrastructure.DataContract.Resources.Validator;

namespace Infrastructure.DataContract.Validator
{
    /// <summary>
    /// Checks that a date can be stored: it must lie between 1753-01-01 and 9999-12-31, the range
    /// of a SQL Server datetime. An unset DateTime (DateTime.MinValue) therefore fails, which
    /// Required alone never catches on a non-nullable DateTime. Null passes.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Field, AllowMultiple = false, Inherited = true)]
    public sealed class DateRangeAttribute : ValidationAttribute
    {
        public DateRangeAttribute()
            : base(() => StandardValidationMessage.FieldIsInvalid)
        {
        }

        public override bool IsValid(object value)
        {
            if (value == null)
            {
                return true;
            }

            if (!(value is DateTime))
            {
                return false;
            }

            var date = (DateTime)value;
            return date >= SqlDateTime.MinValue.Value && date <= SqlDateTime.MaxValue.Value;
        }
    }
}
