/*
 * Turns a digit string into the character sequence for a Code 128 set C barcode. GetEncodableData
 * strips hyphens, pads to an even length and rejects any other character; Encode then maps each
 * two-digit pair to one character through GetCharacterFromIntValue. It adds a weighted modulo-103
 * checksum character and wraps the result in start and stop characters. Any rejected input yields
 * an empty string.
 */
using System;

namespace Infrastructure.Common.BarCode
{
    /// <summary>
    /// The class returns data encoded in barcode 128C code
    /// </summary>
    public class Code128C
    {
        private const int AsciiStart128C = 205;
        private const int AsciiStop128 = 206;
        private const int AsciiSpaceChar = 194;
        private const int Start128CValue = 105;

        private static string GetEncodableData(string input)
        {
            if (string.IsNullOrEmpty(input))
            {
                return null;
            }

            // Hyphens are removed before the length check, so "12-345" becomes "12345" and then
            // "012345"; a string of only hyphens becomes empty and still passes the digit loop.
            string returnValue = input.Replace("-", string.Empty);
            if (returnValue.Length % 2 != 0)
            {
                // Set C packs two digits per symbol, so an odd count gets a leading zero, which
                // leaves the numeric value unchanged.
                returnValue = "0" + returnValue;
            }
            foreach (char c in returnValue)
            {
                if (c < '0' || c > '9')
                {
                    return null;
                }
            }

            return returnValue;
        }

        /// <summary>
        /// Maps a symbol value to a character: 0 goes to character 194, 1 to 94 shift by 32 (1
        /// gives '!'), and 95 upward shift by 100 (99 gives character 199); pair values 0 to 99 and
        /// checksums 0 to 102 all pass through here.
        /// </summary>
        private static char GetCharacterFromIntValue(int intValue)
        {
            if (intValue == 0)
            {
                return (char)AsciiSpaceChar;
            }

            if (intValue > 0 && intValue < 95)
            {
                return (char)(intValue + 32);
            }

            return (char)(intValue + 100);
        }

        /// <summary>
        /// The method returns the string presentation of number that fits to 128C barcode
        /// </summary>
        /// <param name="input">The string with numbers</param>
        /// <returns>Not empty string in case of success</returns>
        public static string Encode(string input)
        {
            string returnValue;
            string encodedValue = GetEncodableData(input);
            if (encodedValue == null)
            {
                return string.Empty;
            }

            // The Code 128 checksum is the start value 105 plus each pair value times its 1-based
            // position; for "012345" that is 105 + 1*1 + 23*2 + 45*3 = 287, and 287 % 103 = 81,
            // which maps to 'q'.
            int weightedTotal = 1;
            int checksum = Start128CValue;
            string result = string.Empty;

            for (int i = 0; i < encodedValue.Length; i += 2)
            {
                int intValue = Int32.Parse(encodedValue.Substring(i, 2));
                result += GetCharacterFromIntValue(intValue).ToString();

                checksum += intValue * weightedTotal;
                ++weightedTotal;
            }

            char checksumCharacter = GetCharacterFromIntValue(checksum % 103);

            // For "012345" this gives character 205, "!7M", "q", character 206.
            returnValue = ((char)(AsciiStart128C)).ToString() + result + checksumCharacter.ToString() + ((char)(AsciiStop128)).ToString();

            return returnValue;
        }
    }
}
