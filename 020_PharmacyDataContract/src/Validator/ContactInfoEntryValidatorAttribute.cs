/*
 * Attribute for properties, allowed several times on one property and not inherited by subclasses.
 * It makes the validation framework create a ContactInfoEntryValidator that receives this
 * attribute's MessageTemplate.
 */
using System;
using Infrastructure.DataContract.Validator;
using Microsoft.Practices.EnterpriseLibrary.Validation;
using Microsoft.Practices.EnterpriseLibrary.Validation.Validators;

namespace Pharmacy.DataContract.Validator
{
   [AttributeUsage(AttributeTargets.Property, AllowMultiple = true, Inherited = false)]
   public sealed class ContactInfoEntryValidatorAttribute : ValueValidatorAttributeBase
   {
      protected override Microsoft.Practices.EnterpriseLibrary.Validation.Validator DoCreateValidator(Type targetType)
      {
         return new ContactInfoEntryValidator(MessageTemplate);
      }
   }
}
