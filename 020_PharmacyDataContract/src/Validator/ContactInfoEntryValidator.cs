using Microsoft.Practices.EnterpriseLibrary.Validation;
using Pharmacy.DataContract.Common;
using Pharmacy.DataContract.Patient;
using ContactInfoEntryValidatorRessource = Pharmacy.DataContract.Ressource.Validator.ContactInfoEntryValidator;

namespace Pharmacy.DataContract.Validator
{
   /// <summary>
   /// Validates the value of a contact entry by its category: an email entry must hold an email
   /// address and a phone entry a phone number. An empty value is left to the other validators.
   /// </summary>
   public sealed class ContactInfoEntryValidator : Microsoft.Practices.EnterpriseLibrary.Validation.Validators.ValueValidator<ContactInfoEntryDataContract>
   {
      /// <summary>
      /// Constructor.
      /// </summary>
      /// <param name="messageTemplate">Message template.</param>
      public ContactInfoEntryValidator(string messageTemplate)
         : base(messageTemplate, null, false)
      {
      }

      protected override void DoValidate(ContactInfoEntryDataContract objectToValidate, object currentTarget, string key, ValidationResults validationResults)
      {
         if (objectToValidate == null || string.IsNullOrWhiteSpace(objectToValidate.TypeValue))
         {
            return;
         }

         switch (objectToValidate.Category)
         {
            case CategoryContactInfo.Email:
               if (!new System.ComponentModel.DataAnnotations.EmailAddressAttribute().IsValid(objectToValidate.TypeValue))
               {
                  validationResults.AddResult(new ValidationResult(ContactInfoEntryValidatorRessource.InvalidEmail, this, key, null, null));
               }
               break;

            case CategoryContactInfo.Phone:
               if (!new System.ComponentModel.DataAnnotations.PhoneAttribute().IsValid(objectToValidate.TypeValue))
               {
                  validationResults.AddResult(new ValidationResult(ContactInfoEntryValidatorRessource.InvalidPhoneNumber, this, key, null, null));
               }
               break;
         }
      }

      protected override string DefaultNonNegatedMessageTemplate
      {
         get { return ContactInfoEntryValidatorRessource.DefaultMessageTemplate; }
      }

      protected override string DefaultNegatedMessageTemplate
      {
         get { return ContactInfoEntryValidatorRessource.DefaultNegatedMessageTemplate; }
      }
   }
}
