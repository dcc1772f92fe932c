/*
 * Checks the bound refill-count text with PrescriptionHelper.IsNumberOfRefillsValid and also
 * accepts the text "NI" in any letter case when the helper rejects it.
 */
using System.Globalization;
using System.Windows.Controls;
using Infrastructure.Common.Helpers;
using Pharmacy.Presentation.Resources;

namespace Pharmacy.Presentation.Validator
{
    public class NumberOfRefillsValidator : ValidationRule
    {
        public override ValidationResult Validate(object value, CultureInfo cultureInfo)
        {
            var refills = this.GetBoundValue(value) as string;

            if (!PrescriptionHelper.IsNumberOfRefillsValid(refills))
            {
                // Null text is compared as empty, so it fails unless the helper itself accepts
                // null.
                var uppercase = refills != null ? refills.ToUpper() : string.Empty;
                if (uppercase != "NI")
                    return new ValidationResult(false, Global.NumberOfRefillsInvalid);    
            }

            return ValidationResult.ValidResult;
        }
    }
}
