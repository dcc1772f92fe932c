/*
 * Parses a 12-character identifier once, in the constructor, and exposes its parts through
 * read-only properties. Spaces and hyphens are removed and letters are upper-cased before any
 * check. If the input is null, empty, the wrong length or does not match the pattern, IsValid
 * stays false and every derived property stays null.
 */
using System.Text.RegularExpressions;

namespace Syrafen.Shared.Common
{
    public class RAMQNumber
    {
        /// <summary>
        /// The pattern is four letters, six digits, one digit or letter, and then one digit. It is
        /// not anchored, but the earlier length check of 12 means a match must cover the whole
        /// string.
        /// </summary>
        public const string RegexRamq = @"[A-Z]{4}\d{6}[\dA-Z]\d";
        private readonly string _original;
        private readonly string _formatted;
        private readonly string _stripped;
        private readonly bool _isValid;
        private readonly bool? _estSexeMasculin;
        private readonly int? _annee;
        private readonly int? _mois;
        private readonly int? _jour;
        private readonly string _controle;
        public string Original => _original;
        public string Formatted => _formatted;
        public string Stripped => _stripped;
        public bool IsValid => _isValid;
        public bool? EstSexeMasculin => _estSexeMasculin;
        public int? Annee => _annee;
        public int? Mois => _mois;
        public int? Jour => _jour;
        public string Controle => _controle;
        public RAMQNumber(string number)
        {
            _original = number;

            if (string.IsNullOrEmpty(_original))
            {
                _isValid = false;
            }
            else
            {
                // For example, "abcd-8562 1512" becomes "ABCD85621512".
                string num = _original.Replace(" ", "").Replace("-", "").ToUpper();
                if (num.Length != 12)
                {
                    _isValid = false;
                }
                else if (!Regex.IsMatch(num, RegexRamq))
                {
                    _isValid = false;
                }
                else
                {
                    // Characters 4–9 give two-digit year, month and day values, and the last two
                    // characters are kept as text in Controle.
                    _annee = num.Substring(4, 2).AsInt32();
                    _mois = num.Substring(6, 2).AsInt32();
                    _jour = num.Substring(8, 2).AsInt32();
                    _controle = num.Substring(10, 2);

                    //50 se retranche du mois pour les femmes
                    if (_mois > 50)
                    {
                        _mois = _mois - 50;
                        _estSexeMasculin = false;
                    }
                    else
                    {
                        _estSexeMasculin = true;
                    }

                    _stripped = num;
                    // Groups the 12 characters as 4, 4 and 4, so "ABCD85621512" becomes "ABCD 8562
                    // 1512".
                    _formatted = num.Substring(0, 4) + " " + num.Substring(4, 4) + " " + num.Substring(8, 4);
                    _isValid = true;
                }
            }
        }
    }
}
