/*
 * Reads a 12-character Quebec-style health number. Positions 4 to 9 hold a two-digit year, a month
 * with 50 added for females, and a day. The last character is a check digit. CalculateValidator
 * computes a weighted sum over the first eleven characters and compares its last digit with the
 * check digit under three offsets, each tied to a birth century. TryParseBirthDateFromPhn uses
 * that century to complete the year, while TryParseGenderFromPhn reads only the month.
 */
using Infrastructure.DataContract.Enum;
using System;

namespace Pharmacy.DataContract.Parser
{
    public class PhnQuebecParser
    {
        public static bool TryParseBirthDateFromPhn(string phn, out DateTime birthdate)
        {
            birthdate = DateTime.MinValue;

            // phn must be non-null. Any length other than 12 fails.
            if (phn.Length != 12)
            {
                return false;
            }

            // Example: for "ABCD85530718", this yields "855307", which gives year 85, month 53 and
            // day 07.
            string nymodhr = phn.Substring(4, 6);

            int ny = 0;
            int mo = 0;
            int dh = 0;

            if (!Int32.TryParse(nymodhr.Substring(0, 2), out ny))
            {
                return false;
            }
            
            if (!Int32.TryParse(nymodhr.Substring(2, 2), out mo))
            {
                return false;
            }

            if (!Int32.TryParse(nymodhr.Substring(4, 2), out dh))
            {
                return false;
            }

            // Removes the female offset, so 53 becomes 3.
            if (mo >= 50)
            {
                mo -= 50;
            }

            // An invalid checksum adds 0 rather than failing, so the year stays two digits when
            // the date is parsed.
            ny += GetCenturyFromValidator(phn);

            // Builds a string such as "1985-3-7". Impossible dates, such as a day of 32 or a month
            // of 13, make TryParse return false.
            if (!DateTime.TryParse(String.Format("{0}-{1}-{2}", ny, mo, dh), out birthdate))
            {
                return false;
            }

            return true;
        }

        public static bool TryParseGenderFromPhn(string phn, out PersonGender gender)
        {
            gender = PersonGender.Unknown;

            if (phn.Length != 12)
            {
                return false;
            }

            string nymodhr = phn.Substring(4, 6);

            int mo = 0;

            if (!Int32.TryParse(nymodhr.Substring(2, 2), out mo))
            {
                return false;
            }

            // Any month of 50 or more means female. The checksum is not consulted here.
            if (mo >= 50)
            {
                gender = PersonGender.Female;
            }
            else
            {
                gender = PersonGender.Male;
            }

            return true;
        }

        public static PhnQuebecParseResult ParseValidator(string phn)
        {
            // Upper-casing matters because the letter mapping in CalculateValidator works on
            // uppercase character codes.
            string phnUpper = phn.ToUpper();
            return CalculateValidator(phnUpper);
        }

        private static int GetCenturyFromValidator(string nam)
        {
            switch (CalculateValidator(nam.ToUpper()))
            {
                case PhnQuebecParseResult.PhnValidBornIn1800: return 1800;
                case PhnQuebecParseResult.PhnValidBornIn1900: return 1900;
                case PhnQuebecParseResult.PhnValidBornIn2000: return 2000;
                // PhnNotValid, or any result not listed above, adds no century.
                default: return 0;
            }
        }

        private static PhnQuebecParseResult CalculateValidator(string nam)
        {
            if (nam.Length != 12)
            {
                return PhnQuebecParseResult.PhnNotValid;
            }

            // Positions 4 to 9 and 11 must be digits. Position 10 may also be a letter, which is
            // handled further down.
            if (!Char.IsDigit(nam[4]) || !Char.IsDigit(nam[5]) || !Char.IsDigit(nam[6]) || !Char.IsDigit(nam[7]) || !Char.IsDigit(nam[8]) || !Char.IsDigit(nam[9]) || !Char.IsDigit(nam[11]))
            {
                return PhnQuebecParseResult.PhnNotValid;
            }

            int sum = 0;
            int c = 0;

            // The first four characters are weighted 1, 3, 7 and 9 in order.
            int[] weight = { 1, 3, 7, 9 };

            for (int i = 0; i < 4; i++)
            {
                char x = nam[i];

                // Letters map to small numbers in three bands: above 'R' subtract 77 (S = 6), 'J'
                // to 'R' subtract 65 (J = 9), and 'I' or below subtract 62 (A = 3). Non-letters
                // are not rejected and fall into the last band.
                if (x > 'R')
                {
                    c = x - 77;
                }
                else if (x > 'I')
                {
                    c = x - 65;
                }
                else
                {
                    c = x - 62;
                }

                sum += c * weight[i];
            }

            // The digits at positions 4 to 9 are weighted 1, 3, a special rule, 7, 6 and 9 in
            // turn.
            sum += Int32.Parse(nam[4].ToString());
            sum += Int32.Parse(nam[5].ToString()) * 3;

            // Position 6 is the month's tens digit. A 0 or 1 adds digit*5+8, giving 8 or 13. A
            // female 5 or 6 adds (digit-5)*5+2, giving 2 or 7.
            if (nam[6] > '1')
            {
                sum += (Int32.Parse(nam[6].ToString()) - 5) * 5 + 2;
            }
            else
            {
                sum += Int32.Parse(nam[6].ToString()) * 5 + 8;
            }

            sum += Int32.Parse(nam[7].ToString()) * 7;
            sum += Int32.Parse(nam[8].ToString()) * 6;
            sum += Int32.Parse(nam[9].ToString()) * 9;

            // Position 10 adds its digit value, or a letter mapped with the same bands as above,
            // without a weight.
            if (Char.IsDigit(nam[10]))
            {
                sum += Int32.Parse(nam[10].ToString());
            }
            else
            {
                if (nam[10] > 'R')
                {
                    c = nam[10] - 77;
                }
                else if (nam[10] > 'I')
                {
                    c = nam[10] - 65;
                }
                else
                {
                    c = nam[10] - 62;
                }

                sum += c;
            }

            int controlNumber = Int32.Parse(nam[11].ToString());

            sum += 4;
            // Example: "ABCD8553071" gives 3+12+35+54+8+15+2+21+0+63+1 = 214, plus 4 is 218,
            // leaving 8. A check digit of 8 then means 1900, 1 means 1800, and 6 means 2000.
            sum %= 10;

            // The offsets 0, 3 and 8 are distinct modulo 10, so at most one branch can match a
            // given check digit.
            if (controlNumber == sum)          // 1900
            {
                return PhnQuebecParseResult.PhnValidBornIn1900;
            }
            else if ((sum + 3) % 10 == controlNumber)  // 1800   
            {
                return PhnQuebecParseResult.PhnValidBornIn1800;
            }
            else if ((sum + 8) % 10 == controlNumber)  // 2000
            {
                return PhnQuebecParseResult.PhnValidBornIn2000;
            }

            return PhnQuebecParseResult.PhnNotValid;
        }
    }
}
