using System;
using Infrastructure.DataContract.Validator;
using Microsoft.Practices.EnterpriseLibrary.Validation;

namespace Pharmacy.DataContract.Validator
{
   /// <summary>
   /// Attribute validator.
   /// </summary>
   [AttributeUsage(AttributeTargets.Property, AllowMultiple = false, Inherited = false)]
   public sealed class SpecialConsiderationCodeValidatorAttribute : ValueValidatorAttributeBase
   {
      /// <summary>
      /// Gets or sets Allow only null value validation.
      /// </summary>
      public bool AllowNull { get; set; }

      /// <summary>
      /// Method to execute to create validator.
      /// </summary>
      /// <param name="targetType">The type of the property to validate.</param>
      /// <returns>The validator.</returns>
      protected override Microsoft.Practices.EnterpriseLibrary.Validation.Validator DoCreateValidator(Type targetType)
      {
         // AllowNull is not passed to the validator, so it has no effect here.
         return new SpecialConsiderationCodeValidator(MessageTemplate);
      }
   }
}
