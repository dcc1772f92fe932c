/*
 * Builds a Quebec-style health number from a patient's names, birth date and gender. It takes the
 * first three letters of the last name, the first letter of the first name, the two-digit year,
 * the month with 50 added for females, the day, and a fixed "XX" suffix, all upper-cased. Names
 * first pass through the iso-8859-8 code page, and then everything except ASCII letters and digits
 * is stripped. IsAbleToGenerate checks only that the fields are present. Generate applies stricter
 * checks and can still return empty.
 */
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.Interface;
using System;
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;

namespace Pharmacy.DataContract.Generator
{
    internal class PhnQuebecGenerator : IPhnProvinceGenerator
    {
        public bool IsAbleToGenerate(PatientDataContract patientDataContract)
        {
            // This check passes for a name like "O'" even though Generate will later reject it as
            // too short after filtering.
            if (String.IsNullOrEmpty(patientDataContract.FirstName) || String.IsNullOrEmpty(patientDataContract.LastName) || !patientDataContract.BirthDate.HasValue)
            {
                return false;
            }

            return true;
        }

        public string Generate(PatientDataContract patientDataContract)
        {
            string phn = string.Empty;

            // Repeats the presence checks and also treats DateTime.MinValue as an unset birth
            // date.
            if (String.IsNullOrEmpty(patientDataContract.FirstName) || String.IsNullOrEmpty(patientDataContract.LastName) || patientDataContract.BirthDate == null || patientDataContract.BirthDate == DateTime.MinValue)
            {
                return phn;
            }

            string strFirstName = FilterString(StringAccentConverter(patientDataContract.FirstName));
            string strLastName = FilterString(StringAccentConverter(patientDataContract.LastName));

            // The substrings below need at least three filtered last-name characters and one
            // first-name character.
            if (strLastName.Length < 3 || strFirstName.Length <= 0)
            {
                return phn;
            }

            DateTime birthday = patientDataContract.BirthDate.Value;
            string day = birthday.ToString("dd");
            // The month is parsed to an int so that 50 can be added for female patients.
            int month = int.Parse(birthday.ToString("MM"));
            string year = birthday.ToString("yy");

            if (patientDataContract.Gender == Infrastructure.DataContract.Enum.PersonGender.Female)
            {
                month += 50;
            }

            // Example: last name "Abcde", first name "Fgh", female, born on the 7th of March 1985,
            // gives ABC + F + 85 + 53 + 07 + XX = "ABCF855307XX". PadLeft turns a male month of 3
            // into "03".
            phn = strLastName.Substring(0, 3) + strFirstName.Substring(0, 1) + year + month.ToString((IFormatProvider)CultureInfo.InvariantCulture).PadLeft(2, '0') +
                day.ToString((IFormatProvider)CultureInfo.InvariantCulture).PadLeft(2, '0') + "XX";

            return phn.ToUpper();
        }

        private static string StringAccentConverter(string stringToConvert)
        {
            // Round-trips the text through the iso-8859-8 code page. FilterString then strips
            // whatever the conversion produced outside ASCII letters and digits.
            Encoding iso = Encoding.GetEncoding("iso-8859-8");
            Encoding unicode = Encoding.Unicode;
            byte[] unicodeBytes = unicode.GetBytes(stringToConvert);
            byte[] isoBytes = Encoding.Convert(unicode, iso, unicodeBytes);
            char[] iso_chars = new char[iso.GetCharCount(isoBytes, 0, isoBytes.Length)];

            iso.GetChars(isoBytes, 0, isoBytes.Length, iso_chars, 0);

            return new string(iso_chars);
        }

        private static string FilterString(string stringToFilter)
        {
            // Keeps only ASCII letters and digits. Spaces, hyphens, apostrophes and any remaining
            // non-ASCII characters are removed.
            return Regex.Replace(stringToFilter, @"[^a-zA-Z0-9]", "");
        }
    }
}
