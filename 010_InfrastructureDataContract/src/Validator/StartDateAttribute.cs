using System;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using Infrastructure.DataContract.Resources.Validator;

namespace Infrastructure.DataContract.Validator
{
    /// <summary>
    /// Marks the start date of a range whose end is the property marked by <see cref="EndDateAttribute"/>
    /// with the same GroupId. The start must not be after the end and, when MaxDayRange is above
    /// zero, the end must not be more than MaxDayRange days after the start. The check passes when
    /// either date is null or when the model has no end date for the group.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false, Inherited = true)]
    public sealed class StartDateAttribute : ValidationAttribute
    {
        public StartDateAttribute()
            : base(() => StandardValidationMessage.FieldIsInvalid)
        {
            GroupId = 1;
        }

        /// <summary>
        /// Pairs this start date with the end date of the same group.
        /// </summary>
        public int GroupId { get; set; }

        /// <summary>
        /// Largest number of days allowed between the start and the end; 0 puts no limit.
        /// </summary>
        public int MaxDayRange { get; set; }

        protected override ValidationResult IsValid(object value, ValidationContext validationContext)
        {
            if (!(value is DateTime) || validationContext == null || validationContext.ObjectInstance == null)
            {
                return ValidationResult.Success;
            }

            var endProperty = validationContext.ObjectInstance.GetType().GetProperties()
                .FirstOrDefault(p => p.GetCustomAttributes(typeof(EndDateAttribute), true).Cast<EndDateAttribute>().Any(a => a.GroupId == GroupId));
            var endValue = endProperty == null ? null : endProperty.GetValue(validationContext.ObjectInstance, null);
            if (!(endValue is DateTime))
            {
                return ValidationResult.Success;
            }

            var startDate = (DateTime)value;
            var endDate = (DateTime)endValue;
            if (startDate > endDate || (MaxDayRange > 0 && (endDate - startDate).TotalDays > MaxDayRange))
            {
                return new ValidationResult(FormatErrorMessage(validationContext.DisplayName), new[] { validationContext.MemberName });
            }

            return ValidationResult.Success;
        }
    }
}
