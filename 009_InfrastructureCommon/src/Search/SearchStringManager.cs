/*
 * Converts search criteria between a dictionary keyed by SearchKeyword and a space-separated text
 * of KEY:value tokens. GenerateSearchString writes fixed short keys.
 * GenerateSearchStringLocalizedText swaps in keys from Resources.Global for some fields.
 * ParseSearchString reads either form back: it splits the text through ExtractCriterias and maps
 * each key to a SearchKeyword. Free-text fields such as first, last and middle names, address,
 * city, state and country are percent-escaped on output and unescaped on input, so spaces inside
 * those values survive the whitespace split.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using Infrastructure.DataContract.Enum;

namespace Infrastructure.Common.Search
{
    public static class SearchStringManager
    {
        /// <summary>
        /// Birth dates are written and read as eight digits in year-month-day order with the
        /// invariant culture, so 5 March 1990 becomes 19900305.
        /// </summary>
        private const string DateFormat = "yyyyMMdd";

        /// <summary>
        /// Parsing matches these keys against the upper-cased text before the colon, so they must
        /// stay upper case to be recognized. The email key is the single character @.
        /// </summary>
        private const string KeywordFirstName = "FN";
        private const string KeywordLastName = "LN";
        private const string KeywordPhn = "PHN";
        private const string KeywordBirthDate = "DOB";
        private const string KeywordGender = "G";
        private const string KeywordTelephone = "T";
        private const string KeywordPostalCode = "PC";
        private const string KeywordEmail = "@";
        private const string KeywordRxNumber = "RX";
        private const string KeywordTxNumber = "TX";
        private const string KeywordAddress = "ADR";
        private const string KeywordCity = "C";
        private const string KeywordState = "S";
        private const string KeywordCountry = "CO";
        private const string KeywordMotherFirstName = "MFN";
        private const string KeywordMotherLastName = "MLN";
        private const string KeywordFatherFirstName = "FFN";
        private const string KeywordFatherLastName = "FLN";
        private const string KeywordMiddleName = "MN";

        /// <summary>
        /// Each handled entry becomes KEY:value followed by a space, in the dictionary's
        /// enumeration order. SearchKeyword values with no case here are skipped. For example,
        /// FirstName "Jean Luc" with BirthDate 5 March 1990 gives FN:Jean%20Luc DOB:19900305.
        /// </summary>
        public static string GenerateSearchString(Dictionary<SearchKeyword, object> criterias)
        {
            var sb = new StringBuilder();

            foreach (var a in criterias)
            {
                switch (a.Key)
                {
                    case SearchKeyword.FirstName:
                        // The value is escaped through ToString, so a null value on any escaped
                        // field throws NullReferenceException.
                        sb.AppendFormat("{0}:{1} ", KeywordFirstName, Uri.EscapeDataString(a.Value.ToString()));
                        break;

                    case SearchKeyword.LastName:
                        sb.AppendFormat("{0}:{1} ", KeywordLastName, Uri.EscapeDataString(a.Value.ToString()));
                        break;

                    case SearchKeyword.Phn:
                        // Values written unescaped, like this one, must contain no whitespace, or
                        // the words after the first become keyless tokens that ParseSearchString
                        // drops.
                        sb.AppendFormat("{0}:{1} ", KeywordPhn, a.Value);
                        break;

                    case SearchKeyword.BirthDate:
                        // Throws InvalidCastException unless the value is a boxed DateTime.
                        var date = (DateTime) a.Value;

                        sb.AppendFormat("{0}:{1} ", KeywordBirthDate, date.ToString(DateFormat, CultureInfo.InvariantCulture));
                        break;

                    case SearchKeyword.Gender:
                        // The enum name is written here, and ParseSearchString reads it back
                        // without regard to case.
                        var gender = (PersonGender) a.Value;
                        sb.AppendFormat("{0}:{1} ", KeywordGender, gender);
                        break;

                    case SearchKeyword.Telephone:
                        sb.AppendFormat("{0}:{1} ", KeywordTelephone, a.Value);
                        break;

                    case SearchKeyword.PostalCode:
                        sb.AppendFormat("{0}:{1} ", KeywordPostalCode, a.Value);
                        break;

                    case SearchKeyword.Email:
                        sb.AppendFormat("{0}:{1} ", KeywordEmail, a.Value);
                        break;

                    case SearchKeyword.RxNumber:
                        sb.AppendFormat("{0}:{1} ", KeywordRxNumber, a.Value);
                        break;

                    case SearchKeyword.TxNumber:
                        sb.AppendFormat("{0}:{1} ", KeywordTxNumber, a.Value);
                        break;

                    case SearchKeyword.Address:
                        sb.AppendFormat("{0}:{1} ", KeywordAddress, Uri.EscapeDataString(a.Value.ToString()));
                        break;

                    case SearchKeyword.City:
                        sb.AppendFormat("{0}:{1} ", KeywordCity, Uri.EscapeDataString(a.Value.ToString()));
                        break;

                    case SearchKeyword.StateProvince:
                        sb.AppendFormat("{0}:{1} ", KeywordState, Uri.EscapeDataString(a.Value.ToString()));
                        break;

                    case SearchKeyword.Country:
                        sb.AppendFormat("{0}:{1} ", KeywordCountry, Uri.EscapeDataString(a.Value.ToString()));
                        break;

                    case SearchKeyword.MothersFirstName:
                        sb.AppendFormat("{0}:{1} ", KeywordMotherFirstName, a.Value);
                        break;

                    case SearchKeyword.MothersLastName:
                        sb.AppendFormat("{0}:{1} ", KeywordMotherLastName, a.Value);
                        break;

                    case SearchKeyword.FathersFirstName:
                        sb.AppendFormat("{0}:{1} ", KeywordFatherFirstName, a.Value);
                        break;

                    case SearchKeyword.FathersLastName:
                        sb.AppendFormat("{0}:{1} ", KeywordFatherLastName, a.Value);
                        break;

                    case SearchKeyword.MiddleName:
                        sb.AppendFormat("{0}:{1} ", KeywordMiddleName, Uri.EscapeDataString(a.Value.ToString()));
                        break;
                }
            }

            // Only the trailing space left by the last token is removed; an empty dictionary gives
            // an empty string.
            return sb.ToString().TrimEnd();
        }

        /// <summary>
        /// Same token layout as GenerateSearchString, but first, last and middle name, PHN,
        /// telephone and email use keyword strings from Resources.Global, and every other field
        /// keeps its fixed key. ParseSearchString recognizes the resource keywords only when the
        /// resource text is itself upper case.
        /// </summary>
        public static string GenerateSearchStringLocalizedText(Dictionary<SearchKeyword, object> criterias)
        {
            var sb = new StringBuilder();

            foreach (var a in criterias)
            {
                switch (a.Key)
                {
                    case SearchKeyword.FirstName:
                        sb.AppendFormat("{0}:{1} ", Resources.Global.FirstNameKeyword, Uri.EscapeDataString(a.Value.ToString()));
                        break;

                    case SearchKeyword.LastName:
                        sb.AppendFormat("{0}:{1} ", Resources.Global.LastNameKeyword, Uri.EscapeDataString(a.Value.ToString()));
                        break;

                    case SearchKeyword.Phn:
                        sb.AppendFormat("{0}:{1} ", Resources.Global.PhnKeyword, a.Value);
                        break;

                    case SearchKeyword.BirthDate:
                        var date = (DateTime)a.Value;

                        // Birth date and gender keep their fixed keys in this form too, so both
                        // forms share the same date and gender text.
                        sb.AppendFormat("{0}:{1} ", KeywordBirthDate, date.ToString(DateFormat, CultureInfo.InvariantCulture));
                        break;

                    case SearchKeyword.Gender:
                        var gender = (PersonGender)a.Value;
                        sb.AppendFormat("{0}:{1} ", KeywordGender, gender);
                        break;

                    case SearchKeyword.Telephone:
                        sb.AppendFormat("{0}:{1} ", Resources.Global.PhoneKeyword, a.Value);
                        break;

                    case SearchKeyword.PostalCode:
                        sb.AppendFormat("{0}:{1} ", KeywordPostalCode, a.Value);
                        break;

                    case SearchKeyword.Email:
                        sb.AppendFormat("{0}:{1} ", Resources.Global.EmailKeyword, a.Value);
                        break;

                    case SearchKeyword.RxNumber:
                        sb.AppendFormat("{0}:{1} ", KeywordRxNumber, a.Value);
                        break;

                    case SearchKeyword.TxNumber:
                        sb.AppendFormat("{0}:{1} ", KeywordTxNumber, a.Value);
                        break;

                    case SearchKeyword.Address:
                        sb.AppendFormat("{0}:{1} ", KeywordAddress, Uri.EscapeDataString(a.Value.ToString()));
                        break;

                    case SearchKeyword.City:
                        sb.AppendFormat("{0}:{1} ", KeywordCity, Uri.EscapeDataString(a.Value.ToString()));
                        break;

                    case SearchKeyword.StateProvince:
                        sb.AppendFormat("{0}:{1} ", KeywordState, Uri.EscapeDataString(a.Value.ToString()));
                        break;

                    case SearchKeyword.Country:
                        sb.AppendFormat("{0}:{1} ", KeywordCountry, Uri.EscapeDataString(a.Value.ToString()));
                        break;

                    case SearchKeyword.MothersFirstName:
                        sb.AppendFormat("{0}:{1} ", KeywordMotherFirstName, a.Value);
                        break;

                    case SearchKeyword.MothersLastName:
                        sb.AppendFormat("{0}:{1} ", KeywordMotherLastName, a.Value);
                        break;

                    case SearchKeyword.FathersFirstName:
                        sb.AppendFormat("{0}:{1} ", KeywordFatherFirstName, a.Value);
                        break;

                    case SearchKeyword.FathersLastName:
                        sb.AppendFormat("{0}:{1} ", KeywordFatherLastName, a.Value);
                        break;

                    case SearchKeyword.MiddleName:
                        sb.AppendFormat("{0}:{1} ", Resources.Global.MiddleNameKeyword, Uri.EscapeDataString(a.Value.ToString()));
                        break;
                }
            }

            return sb.ToString().TrimEnd();
        }

        /// <summary>
        /// Tokens without a colon, tokens with an empty value, and keys matching neither a fixed
        /// nor a localized keyword are all ignored. For example, "fn:Ann DOB:19900305 smith" yields
        /// FirstName Ann and BirthDate 5 March 1990, and smith is dropped. Add throws
        /// ArgumentException when a fixed key repeats, or when it follows a localized key for the
        /// same field. The localized assignments below overwrite instead.
        /// </summary>
        public static Dictionary<SearchKeyword, object> ParseSearchString(string criteria)
        {
            var parameters = new Dictionary<SearchKeyword, object>();
            Dictionary<int, string> keywords;
            string[] criterias;

            // Both outputs are indexed by token position, so keywords[i] belongs to criterias[i].
            ExtractCriterias(criteria, out criterias, out keywords);

            for (var i = 0; i < criterias.Length; i++)
            {
                // The empty check drops a token such as "T:" that has a key but no value, and
                // keyless tokens have no entry in keywords.
                if (!string.IsNullOrEmpty(criterias[i]) && keywords.TryGetValue(i, out var keyword))
                {
                    switch (keyword)
                    {
                        case KeywordFirstName:
                            parameters.Add(SearchKeyword.FirstName, Uri.UnescapeDataString(criterias[i]));
                            break;

                        case KeywordLastName:
                            parameters.Add(SearchKeyword.LastName, Uri.UnescapeDataString(criterias[i]));
                            break;

                        case KeywordPhn:
                            parameters.Add(SearchKeyword.Phn, criterias[i]);
                            break;

                        case KeywordBirthDate:
                            // A date that is not exactly eight digits in yyyyMMdd form is skipped
                            // without error, and no BirthDate is added.
                            if (!DateTime.TryParseExact(criterias[i], DateFormat, CultureInfo.InvariantCulture,
                                DateTimeStyles.None, out var birthdate)) break;
                            parameters.Add(SearchKeyword.BirthDate, birthdate);
                            break;

                        case KeywordGender:
                            // Enum.TryParse also accepts numeric text, so a number is stored as a
                            // PersonGender even if it names no defined member.
                            if (!Enum.TryParse(criterias[i], true, out PersonGender gender)) break;
                            parameters.Add(SearchKeyword.Gender, gender);
                            break;

                        case KeywordTelephone:
                            parameters.Add(SearchKeyword.Telephone, criterias[i]);
                            break;

                        case KeywordPostalCode:
                            parameters.Add(SearchKeyword.PostalCode, criterias[i]);
                            break;

                        case KeywordEmail:
                            parameters.Add(SearchKeyword.Email, criterias[i]);
                            break;

                        case KeywordRxNumber:
                            parameters.Add(SearchKeyword.RxNumber, criterias[i]);
                            break;

                        case KeywordTxNumber:
                            parameters.Add(SearchKeyword.TxNumber, criterias[i]);
                            break;

                        case KeywordAddress:
                            parameters.Add(SearchKeyword.Address, Uri.UnescapeDataString(criterias[i]));
                            break;

                        case KeywordCity:
                            parameters.Add(SearchKeyword.City, Uri.UnescapeDataString(criterias[i]));
                            break;

                        case KeywordState:
                            parameters.Add(SearchKeyword.StateProvince, Uri.UnescapeDataString(criterias[i]));
                            break;

                        case KeywordCountry:
                            parameters.Add(SearchKeyword.Country, Uri.UnescapeDataString(criterias[i]));
                            break;

                        case KeywordMotherFirstName:
                            // Parent names are stored as given, without unescaping, which matches
                            // the unescaped way both generators write them.
                            parameters.Add(SearchKeyword.MothersFirstName, criterias[i]);
                            break;

                        case KeywordMotherLastName:
                            parameters.Add(SearchKeyword.MothersLastName, criterias[i]);
                            break;

                        case KeywordFatherFirstName:
                            parameters.Add(SearchKeyword.FathersFirstName, criterias[i]);
                            break;

                        case KeywordFatherLastName:
                            parameters.Add(SearchKeyword.FathersLastName, criterias[i]);
                            break;

                        case KeywordMiddleName:
                            parameters.Add(SearchKeyword.MiddleName, Uri.UnescapeDataString(criterias[i]));
                            break;
                    }
                    // These checks run after the switch, so a resource keyword equal to a fixed
                    // key sets the same field twice with the same value. Each check compares
                    // against the upper-cased token key.
                    if (keyword == Resources.Global.FirstNameKeyword)
                        parameters[SearchKeyword.FirstName] = Uri.UnescapeDataString(criterias[i]);

                    if (keyword == Resources.Global.LastNameKeyword)
                        parameters[SearchKeyword.LastName] = Uri.UnescapeDataString(criterias[i]);

                    if (keyword == Resources.Global.MiddleNameKeyword)
                        parameters[SearchKeyword.MiddleName] = Uri.UnescapeDataString(criterias[i]);

                    if (keyword == Resources.Global.PhnKeyword)
                        parameters[SearchKeyword.Phn] = criterias[i];

                    if (keyword == Resources.Global.PhoneKeyword)
                        parameters[SearchKeyword.Telephone] = criterias[i];

                    if (keyword == Resources.Global.EmailKeyword)
                        parameters[SearchKeyword.Email] = criterias[i];
                }
            }

            return parameters;
        }

        /// <summary>
        /// Splits the text on whitespace; consecutive spaces produce empty tokens, which stay
        /// keyless. For each token containing a colon, the part before the first colon is
        /// upper-cased and recorded under the token's index, and the token is cut to the text after
        /// that colon. For example, "ln:O:Neil PC:H2X" gives criterias ["O:Neil", "H2X"] and
        /// keywords {0: LN, 1: PC}. A null criteria throws at Split.
        /// </summary>
        public static void ExtractCriterias(string criteria, out string[] criterias, out Dictionary<int, string> keywords)
        {
            criterias = criteria.Split();
            keywords = new Dictionary<int, string>();

            for (var i = 0; i < criterias.Length; i++)
            {
                var paramTmp = criterias[i].Split(':');
                if (paramTmp.Length > 1)
                {
                    keywords.Add(i, paramTmp[0].ToUpper());
                    // Cutting at the key length plus one keeps any later colons in the value,
                    // unlike taking paramTmp[1].
                    criterias[i] = criterias[i].Substring((paramTmp[0].Length + 1));
                }
            }
        }
    }
}
