using System;
using System.Collections.Generic;
namespace Pharmacy.Presentation.ViewModel
{
    /// <summary>
    /// Orders codes so that whole numbers come first by value and text follows in invariant order,
    /// except the literal "????", which goes ahead of every number.
    /// </summary>
    public class SpecialConsiderationAlphaNumericComparer : IComparer<string>
    {
        public int Compare(string s1, string s2)
        {
            // A string is numeric only if it parses as an Int32. Null, empty text, decimals and
            // values past Int32 range count as text.
            int intValue1, intValue2;

            //check if both s1 and s2 have integer as value
            bool isNumericS1 = IsNumeric(s1, out intValue1);
            bool isNumericS2 = IsNumeric(s2, out intValue2);

            //if both value have integer value then just compare int values
            if (isNumericS1 && isNumericS2)
            {
                // Numbers are compared by value, so "9" sorts before "10" even though a text
                // comparison would put "10" first.
                if (intValue1 > intValue2)
                    return 1;

                if (intValue1 < intValue2)
                    return -1;

                return 0;
            }

            // The "????" case is mirrored in the next block, so swapping the arguments flips the
            // sign and the sort stays consistent.
            if (isNumericS1)//and s2 has string value
            {
                if (s2 == "????")
                    return 1;
                else
                    return -1;
            }

            //s1 have string value and s2 has integer value
            if (isNumericS2)
            {
                if (s1 == "????")
                    return -1;
                else
                    return 1;
            }

            // Two texts, including "????" against other text, fall back to an invariant-culture
            // comparison, which places null first.
            return string.Compare(s1, s2, StringComparison.InvariantCulture);
        }

        public static bool IsNumeric(string stringValue, out int intValue)
        {
            return Int32.TryParse(stringValue, out intValue);
        }
    }
}
