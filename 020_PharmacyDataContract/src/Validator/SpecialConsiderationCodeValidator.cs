/*
 * Checks a special consideration code string against rules that depend on the type of the special
 * consideration it belongs to. DoValidate does not use the property alone. It casts currentTarget
 * to ThirdPartySpecialConsiderationDataContract and switches on SpecialConsideration.Type. For
 * each broken rule it adds a ValidationResult carrying a resource message. Nothing is added when
 * the code passes. The two constructors differ only in the message template. With null, the
 * Default*MessageTemplate properties below supply the text.
 */
using Microsoft.Practices.EnterpriseLibrary.Validation;
using Pharmacy.DataContract.Prescription;
using SpecialConsiderationCodeValidatorRessource = Pharmacy.DataContract.Ressource.Validator.SpecialConsiderationCodeValidator;

namespace Pharmacy.DataContract.Validator
{
   /// <summary>
   /// Typed on string, so the framework hands DoValidate the property value directly.
   /// </summary>
   public sealed class SpecialConsiderationCodeValidator : Microsoft.Practices.EnterpriseLibrary.Validation.Validators.ValueValidator<string>
   {
      /// <summary>
      /// Constructor.
      /// </summary>
      public SpecialConsiderationCodeValidator()
         : this(null)
      {
      }

      /// <summary>
      /// Constructor.
      /// </summary>
      /// <param name="messageTemplate">Message template.</param>
      public SpecialConsiderationCodeValidator(string messageTemplate)
         : base(messageTemplate, null, false)
      {
      }
      
      /// <summary>
      /// Validates using the value and its owning object together. A single call can add zero, one
      /// or two results. Only the special authorisation branch can add two.
      /// </summary>
      protected override void DoValidate(string objectToValidate, object currentTarget, string key, ValidationResults validationResults)
      {
         var specialConsiderationDataContract = currentTarget as ThirdPartySpecialConsiderationDataContract;
         // If the property sits on another type, or the contract has no SpecialConsideration, the
         // method returns without adding results, so the value passes.
         if (specialConsiderationDataContract == null || specialConsiderationDataContract.SpecialConsideration == null)
         {
            return;
         }

         switch (specialConsiderationDataContract.SpecialConsideration.Type)
         {
            case Infrastructure.DataContract.Enum.SpecialConsiderationType.DIN:
               // A DIN longer than 8 characters gets the max-exceeded result and returns at once,
               // so "123456789" never reaches the numeric check. Null or empty passes this branch
               // entirely.
               if (!string.IsNullOrEmpty(objectToValidate) && objectToValidate.Length > 8)
               {
                  validationResults.AddResult(new ValidationResult(SpecialConsiderationCodeValidatorRessource.SpecialConsiderationDINPINValueMaxExceeded, this, key, null, null));
                  return;
               }
               
               int integerValue;
               // Uses int.TryParse with its default integer style, so "12AB" fails while a leading
               // sign or surrounding whitespace is accepted. Eight digits always fit in an int, so
               // overflow cannot occur here.
               if (!string.IsNullOrEmpty(objectToValidate) && !int.TryParse(objectToValidate, out integerValue))
               {
                  validationResults.AddResult(new ValidationResult(SpecialConsiderationCodeValidatorRessource.SpecialConsiderationDINPINNotNumeric, this, key, null, null));
               }

               break;
            case Infrastructure.DataContract.Enum.SpecialConsiderationType.MedicalReason:
               // Medical reason codes allow up to 6 characters, and an empty code passes.
               if (!string.IsNullOrEmpty(objectToValidate) && objectToValidate.Length > 6)
               {
                  validationResults.AddResult(new ValidationResult(SpecialConsiderationCodeValidatorRessource.MedicalReasonSpecialConsiderationCodeValueMaxExceeded, this, key, null, null));
               }
               break;
            case Infrastructure.DataContract.Enum.SpecialConsiderationType.JustificationCode:
               // Justification codes allow up to 10 characters, and an empty code passes.
               if (!string.IsNullOrEmpty(objectToValidate) && objectToValidate.Length > 10)
               {
                  validationResults.AddResult(new ValidationResult(SpecialConsiderationCodeValidatorRessource.JustificationSpecialConsiderationCodeValueMaxExceeded, this, key, null, null));
               }
               break;
            default: // Special authorisation
               // Unlike the other branches, null or empty is an error here and reports the same
               // result as a code over 4 characters. "ABCDE" fails, "ABCD" passes.
               if (string.IsNullOrEmpty(objectToValidate) || objectToValidate.Length > 4)
               {
                  validationResults.AddResult(new ValidationResult(SpecialConsiderationCodeValidatorRessource.SpecialConsiderationCodeValueMaxExceeded, this, key, null, null));
               }

               // The literal four-question-mark code passes the length check above. It is still
               // rejected when ExceptionDrugCode is null or empty.
               if (!string.IsNullOrEmpty(objectToValidate) && objectToValidate == "????" && string.IsNullOrEmpty(specialConsiderationDataContract.ExceptionDrugCode))
               {
                  validationResults.AddResult(new ValidationResult(SpecialConsiderationCodeValidatorRessource.SpecialAuthorisationCodeValueMaxExceeded, this, key, null, null));
               }
               break;
         }
      }
   
      /// <summary>
      /// Message used when the constructor received a null template.
      /// </summary>
      protected override string DefaultNonNegatedMessageTemplate
      {
         get { return SpecialConsiderationCodeValidatorRessource.DefaultMessageTemplate; }
      }

      /// <summary>
      /// Message used for the negated form. The constructor always passes false for negation.
      /// </summary>
      protected override string DefaultNegatedMessageTemplate
      {
         get
         {
            return SpecialConsiderationCodeValidatorRessource.DefaultNegatedMessageTemplate;
         }
      }
   }
}
