/*
 * The end-date attribute never compares dates itself. Its validation only confirms that exactly
 * one property on the validated object's type carries a start-date attribute with the same
 * GroupId, and it throws when there is none or more than one. The range comparison is made by the
 * start-date attribute, which reads this property's value.
 */
using System;
using System.Linq;
using System.Globalization;
using System.Reflection;

namespace Infrastructure.DataContract.Validator
{
    using System.ComponentModel.DataAnnotations;

    public class MaximumDateRangeEndDateAttribute : ValidationAttribute
    {
        /// <summary>
        /// Pairs this end property with the start property whose attribute has an equal GroupId.
        /// The constructor sets it to 1, so a single range per class needs no explicit value.
        /// </summary>
        public int GroupId { get; set; }

        public MaximumDateRangeEndDateAttribute()
        {
            this.GroupId = 1;
        }

        protected override ValidationResult IsValid(object value, ValidationContext validationContext)
        {
            var candidates =
                validationContext.ObjectType.GetProperties()
                    .Where(i => i.GetCustomAttributes(typeof(MaximumDateRangeStartDateAttribute), false)
                        .Any(j => j is MaximumDateRangeStartDateAttribute && (j as MaximumDateRangeStartDateAttribute).GroupId == GroupId))
                    .ToArray();

            if (!candidates.Any())
            {
                throw new MissingMemberException(string.Format("MaximumDateRangeStartDateAttribute with group id '{0}' not found.", GroupId.ToString(CultureInfo.InvariantCulture)));
            }

            // For example, two start properties both left at the default GroupId 1 make this throw
            // with a count of 2.
            if (candidates.Count() > 1)
            {
                throw new MissingMemberException(string.Format("MaximumDateRangeStartDateAttribute with group id '{0}' found '{1}' times.", GroupId, candidates.Count()));
            }

            return ValidationResult.Success;
        }
    }
}
