/*
 * Parses a postal code once, in the constructor, into read-only views: the input as given, an
 * upper-case six-character form with spaces and hyphens removed, and that form with a space after
 * the third character. The last two stay null when the input is rejected.
 */
using System.Text.RegularExpressions;
using System;

namespace Syrafen.Shared.Common;

public class CodePostal
{
   private readonly string _original;
   private readonly string _formatted;
   private readonly string _trimmed;
   private readonly bool _isValid;

   public string Original
   {
      get { return _original; }
   }
   public string Formatted
   {
      get { return _formatted; }
   }
   /// <summary>
   /// Null whenever IsValid is false, as is Formatted.
   /// </summary>
   public string Stripped
   {
      get { return _trimmed; }
   }
   public bool IsValid
   {
      get { return _isValid; }
   }
   public CodePostal(string postalCode)
   {
      _original = postalCode;
      if (string.IsNullOrEmpty(_original))
      {
         _isValid = false;
      }
      else
      {
         // Example: "a1a-1a1" becomes "A1A1A1". That matches letter, digit, letter, digit, letter,
         // digit with a restricted first letter, so Formatted becomes "A1A 1A1".
         string unformatted = _original.Replace(" ", "").Replace("-", "").ToUpper();
         // Checking the length first rejects anything that is not exactly six characters before
         // the pattern runs.
         if (unformatted.Length != 6)
         {
            _isValid = false;
         }
         else if (!Regex.IsMatch(unformatted, @"\A[ABCEGHJKLMNPRSTVXY]\d[A-Z] ?\d[A-Z]\d\z"))
         {
            _isValid = false;
         }
         else
         {
            _trimmed = unformatted;
            _formatted = unformatted.Substring(0, 3) + " " + unformatted.Substring(3, 3);
            _isValid = true;
         }
      }
   }
}
