/*
 * Builds a display string for a patient card. The values of the card's fields whose keys parse as
 * card-number fields are joined with spaces, and the expiration date follows in parentheses. The
 * second overload puts this between the insurance name and the localized beneficiary text,
 * separated by dashes.
 */
using Infrastructure.Common;
using Infrastructure.DataContract.Enum;
using Pharmacy.DataContract.Patient;
using System;
using System.Collections.Generic;
using System.Text;

namespace Pharmacy.DataContract.Generator
{
    public static class CardNumberGenerator
    {
        public static string Generate(PatientCardDataContract patientCardDataContract)
        {
            // A null card or a null field collection yields an empty string. The three-part
            // overload still formats its dashes around that empty string.
            if (patientCardDataContract == null || patientCardDataContract.FieldValues == null) return string.Empty;

            StringBuilder strValue = new StringBuilder();
            // An expiration equal to DateTime.MaxValue counts as no expiry and is left out.
            // ToShortDateString formats the date with the current culture.
            string strDate = patientCardDataContract.ExpirationDate.HasValue && patientCardDataContract.ExpirationDate.Value < DateTime.MaxValue ?
                             patientCardDataContract.ExpirationDate.Value.ToShortDateString() : string.Empty;

            foreach (KeyValuePair<string, string> patientCard in patientCardDataContract.FieldValues)
            {
                CardFieldNameEnum cardFieldNameEnum;
                // Keys that don't parse as CardFieldNameEnum are skipped without error. Values are
                // appended in the enumeration order of FieldValues.
                if (System.Enum.TryParse<CardFieldNameEnum>(patientCard.Key, out cardFieldNameEnum) && cardFieldNameEnum.IsCardNumberField())
                {
                    // A space is inserted only once something has already been appended, so the
                    // result never starts with a space.
                    strValue.AppendFormat("{0}{1}", strValue.Length == 0 ? String.Empty : " ", patientCard.Value);
                }
            }

            if (!String.IsNullOrEmpty(strDate))
            {
                // Example: values 123 and 456 with an expiry give "123 456 (Exp. <short date>)".
                // With no card values, the result starts directly at "(Exp.".
                strValue.AppendFormat("{0} (Exp. {1})", strValue.Length == 0 ? String.Empty : " ", strDate);
            }

            return strValue.ToString();
        }

        public static string Generate(PatientCardDataContract patientCardDataContract, InsuranceDataContract insurance, Beneficiary beneficiary)
        {
            // A null insurance contributes an empty name through the null-conditional operator,
            // giving " - 123 - <beneficiary text>".
            return String.Format("{0} - {1} - {2}", insurance?.Name, Generator.CardNumberGenerator.Generate(patientCardDataContract), Infrastructure.DataContract.Helper.EnumHelper<Infrastructure.DataContract.Enum.Beneficiary>.GetLocalizedText(beneficiary, null));
        }


    }
}
