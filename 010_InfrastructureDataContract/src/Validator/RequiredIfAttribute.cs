using System;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using Infrastructure.DataContract.Resources.Validator;

namespace Infrastructure.DataContract.Validator
{
    /// <summary>
    /// Fields of one group are filled together: when this field has a value, every other field
    /// with a RequiredIf of the same GroupId must have one too. The failure is reported on the
    /// filled field, so its message names the missing one.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false, Inherited = true)]
    public sealed class RequiredIfAttribute : ValidationAttribute
    {
        public RequiredIfAttribute()
            : base(() => StandardValidationMessage.FieldIsRequired)
        {
            GroupId = 1;
        }

        public int GroupId { get; set; }

        protected override ValidationResult IsValid(object value, ValidationContext validationContext)
        {
            if (ValidationGroup.IsEmpty(value) || validationContext == null)
            {
                return ValidationResult.Success;
            }

            var missing = ValidationGroup.Members<RequiredIfAttribute>(validationContext.ObjectInstance, a => a.GroupId == GroupId)
                .Where(pair => pair.Key.Name != validationContext.MemberName)
                .Any(pair => ValidationGroup.IsEmpty(pair.Key.GetValue(validationContext.ObjectInstance, null)));

            return missing
                ? new ValidationResult(FormatErrorMessage(validationContext.DisplayName), new[] { validationContext.MemberName })
                : ValidationResult.Success;
        }
    }
}
