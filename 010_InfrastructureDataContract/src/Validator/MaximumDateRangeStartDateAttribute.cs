/*
 * Validates that a start DateTime property, moved forward by a maximum span of years, months and
 * days, is not earlier than the end DateTime of its paired property. Pairing works by GroupId:
 * reflection finds the one property of the object's type that carries an end-date attribute with
 * the same group. Zero or several matches throw an exception instead of returning a failed
 * validation result.
 */
using System;
using System.Linq;
using System.Globalization;
using System.Reflection;

namespace Infrastructure.DataContract.Validator
{
    using System.ComponentModel.DataAnnotations;

    public class MaximumDateRangeStartDateAttribute : ValidationAttribute
    {
        public int GroupId { get; set; }
        /// <summary>
        /// The span fields default to 0, so if none is set the end date may not be later than the
        /// start date.
        /// </summary>
        public int MaximumYears { get; set; }
        public int MaximumMonths { get; set; }
        public int MaximumDays { get; set; }

        public MaximumDateRangeStartDateAttribute()
        {
            this.GroupId = 1;
        }

        protected override ValidationResult IsValid(object value, ValidationContext validationContext)
        {
            var candidates =
                validationContext.ObjectType.GetProperties()
                    .Where(i => i.GetCustomAttributes(typeof(MaximumDateRangeEndDateAttribute), false)
                        .Any(j => j is MaximumDateRangeEndDateAttribute && (j as MaximumDateRangeEndDateAttribute).GroupId == GroupId))
                    .ToArray();

            if (!candidates.Any())
            {
                throw new MissingMemberException(string.Format("MaximumDateRangeEndDateAttribute with group id '{0}' not found.", GroupId.ToString(CultureInfo.InvariantCulture)));
            }

            if (candidates.Count() > 1)
            {
                throw new MissingMemberException(string.Format("MaximumDateRangeEndDateAttribute with group id '{0}' found '{1}' times.", GroupId, candidates.Count()));
            }

            // The end value is read by reflection from the same instance that holds the start
            // value.
            object endDateValue = candidates.Single().GetValue(validationContext.ObjectInstance, null);

            if (value == null || endDateValue == null)
            {
                return ValidationResult.Success; // One of the Nullable<DateTime> is null, let the RequiredAttribute validation check it.
            }

            // A non-DateTime value makes the attribute throw instead of reporting a validation
            // error.
            if ((!(value is DateTime?)) || (!(endDateValue is DateTime?)))
            {
                throw new TypeAccessException("MaximumDateRangeStartDateAttribute and MaximumDateRangeEndDateAttribute are valid for DateTime properties only.");
            }

            DateTime? value2 = (DateTime?)value;
            DateTime? endDateValue2 = (DateTime?)endDateValue;

            // The span is added as years first, then months, then days. For a start on 31 January
            // with MaximumMonths 1, AddMonths gives the last day of February, so an end on 1 March
            // fails. An end equal to the limit passes because the comparison is strict.
            if (value2.Value.AddYears(this.MaximumYears).AddMonths(this.MaximumMonths).AddDays(this.MaximumDays) < endDateValue2.Value)
            {
                return new ValidationResult(FormatErrorMessage(validationContext.DisplayName));
            }

            return ValidationResult.Success;
        }
    }
}
