using System;
using System.Collections.Generic;
using System.Text;

namespace Infrastructure.Common.Compare
{
	/// <summary>
	/// Orders text so that runs of digits compare by numeric value, so "item2" sorts before
	/// "item10", and other runs compare as strings.
	/// </summary>
	public class NaturalSortComparer : IComparer<string>
    {
       	private static bool AreSameType(char ch, char otherCh)
        {
            return ((Char.IsDigit(ch) && Char.IsDigit(otherCh)) || 
                    (!Char.IsDigit(ch) && !Char.IsDigit(otherCh)));
        }
 
// ReSharper disable once InconsistentNaming
        public int Compare(string firstString, string secondString)
        {
            // Null and empty are treated alike and sort before any non-empty string.
            if (String.IsNullOrEmpty(firstString) && String.IsNullOrEmpty(secondString)) return 0;
            if (String.IsNullOrEmpty(firstString)) return -1;
            if (String.IsNullOrEmpty(secondString)) return 1;
            int result;
 
            // When both whole strings parse as int they are compared as numbers at once, e.g. "9"
            // before "10".
            if (CompareNumeric(firstString, secondString, out result)) return result;

	        // we just traverse both the string comparing it char-by-char.
            int i = 0; // pointer to the char in 'firstString'
            int j = 0; // pointer to the char in 'secondString'
            // Each pass takes one run of digits or one run of non-digits from each string and
            // compares the two runs.
            while (i < firstString.Length || j < secondString.Length)
            {
                //if one of the string finish then return -1 if 'firstString' or 1 if 'secondString'.
                if (i >= firstString.Length) return -1;
                if (j >= secondString.Length) return 1;
 
 // ReSharper disable once InconsistentNaming
                char ch = firstString[i];
// ReSharper disable once InconsistentNaming
                char otherCh = secondString[j];
 
                // this var will hold the number (if the char is digit) and the following digits
// ReSharper disable once InconsistentNaming
                StringBuilder resultCh = new StringBuilder();
// ReSharper disable once InconsistentNaming
                StringBuilder resultOtherCh = new StringBuilder();
//if any char is digit get the following digits till finish or till different between the chars.
// ReSharper disable once InconsistentNaming
                while (i < firstString.Length && (resultCh.Length == 0 || AreSameType(ch, resultCh[0])))
                {
                      resultCh.Append(ch);
                      i++;
                      if (i < firstString.Length)
                      {
                         ch = firstString[i];
                      }
                }

	            while (j < secondString.Length && (resultOtherCh.Length == 0 || AreSameType(otherCh, resultOtherCh[0])))
                {
                      resultOtherCh.Append(otherCh);
                      j++;
                      if (j < secondString.Length)
                      {
                         otherCh = secondString[j];
                      }
                }
                //if comparison between numbers (if everyone is digit comparison will convert the chars to numbers)
                if (!CompareNumeric(resultCh.ToString(), resultOtherCh.ToString(), out result))
                {
                      // Runs that are not both numbers, or digit runs too long for an int, fall
                      // back to culture-sensitive string comparison.
                      result = resultCh.ToString().CompareTo(resultOtherCh.ToString());
                }
                  //the result of the current comparison is 0 means the numbers or the chars are equal and to check the next ones
                if (result != 0)
                {
                      return result;
                }
            }
            return 0;
        }
 
        /// <summary>
        /// Returns false unless both strings parse as int; a sign or surrounding spaces are
        /// accepted by int.TryParse.
        /// </summary>
        private static bool CompareNumeric(string firstString, string secondString, out int result)
        {
            result = 0;
            int i1;
            int i2;
            if (int.TryParse(firstString, out i1) && int.TryParse(secondString, out i2))
            {
                if (i1 < i2)
                {
                    result = -1;
                }
                else if (i1 > i2)
                {
                    result = 1;
                }
                return true;
            }
            return false;
        }
    }
}
