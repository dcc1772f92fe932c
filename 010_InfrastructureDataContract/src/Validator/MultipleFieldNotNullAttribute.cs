using System;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using Infrastructure.DataContract.Resources.Validator;

namespace Infrastructure.DataContract.Validator
{
    /// <summary>
    /// At least one field of the group must be given: validation fails only when every field with
    /// a MultipleFieldNotNull of the same GroupId is null. A blank string counts as missing unless
    /// that field's attribute sets AcceptEmptyValue.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false, Inherited = true)]
    public sealed class MultipleFieldNotNullAttribute : ValidationAttribute
    {
        public MultipleFieldNotNullAttribute()
            : base(() => StandardValidationMessage.FieldIsRequired)
        {
            GroupId = 1;
        }

        public int GroupId { get; set; }

        /// <summary>
        /// An empty string counts as a supplied value for this field.
        /// </summary>
        public bool AcceptEmptyValue { get; set; }

        protected override ValidationResult IsValid(object value, ValidationContext validationContext)
        {
            if (!ValidationGroup.IsEmpty(value, AcceptEmptyValue) || validationContext == null)
            {
                return ValidationResult.Success;
            }

            var anyGiven = ValidationGroup.Members<MultipleFieldNotNullAttribute>(validationContext.ObjectInstance, a => a.GroupId == GroupId)
                .Any(pair => !ValidationGroup.IsEmpty(pair.Key.GetValue(validationContext.ObjectInstance, null), pair.Value.AcceptEmptyValue));

            return anyGiven
                ? ValidationResult.Success
                : new ValidationResult(FormatErrorMessage(validationContext.DisplayName), new[] { validationContext.MemberName });
        }
    }
}
