/*
 * Carries the settings for a live chat session: help URL, web page, user name, pharmacy, language,
 * group flag and host application. These settings are passed as command-line arguments. ToArgs
 * writes each property as a quoted "/Name::value" token, and the string-array constructor reads
 * such tokens back. Keys are the property names taken through Reflect.ExtractPropertyName, so
 * renaming a property changes its argument key.
 */
using System;

using Infrastructure.Common.Extension;
using Infrastructure.DataContract;
using Infrastructure.DataContract.Enum;
using Infrastructure.WPF.Extension;

namespace Pharmacy.Presentation.Model
{
    public class LiveChatParameters
    {
        public SoftwareLanguage Language { get; private set; }

        public string CyvivexHelpUrl { get; private set; }

        public string CyvivexWebPage { get; private set; }

        public string CyvivexActiveUserFullName { get; private set; }

        public string PharmacyId { get; private set; }

        public string PharmacyName { get; private set; }

        public bool IsDevGroup { get; private set; }

        public string HostApplicationName { get; private set; }

        /// <summary>
        /// Each token has the form "/" + property name + "::" + value.
        /// </summary>
        private const string ArgsStartChar = "/";

        private const string ArgsValuePrefixChar = "::";

        private const string DefaultHostApplication = "Cyvivex";

        /// <summary>
        /// A blank or whitespace-only pharmacy name is stored as null.
        /// </summary>
        public LiveChatParameters(string cyvivexHelpUrl, string cyvivexWebPage, string cyvivexActiveUserFullName, string pharmacyId, string pharmacyName, SoftwareLanguage language, bool isDevGroup, string hostApplicationName = DefaultHostApplication)
        {
            CyvivexHelpUrl = cyvivexHelpUrl;
            CyvivexWebPage = cyvivexWebPage;
            CyvivexActiveUserFullName = cyvivexActiveUserFullName;
            PharmacyId = pharmacyId;
            PharmacyName = String.IsNullOrWhiteSpace(pharmacyName) ? null : pharmacyName;
            Language = language;
            IsDevGroup = isDevGroup;
            HostApplicationName = hostApplicationName;
        }

        /// <summary>
        /// The host application name is set to its default first, so it is kept when no matching
        /// argument is present. Arguments are matched by case-insensitive prefix, and unmatched
        /// arguments are ignored. A later duplicate overwrites an earlier one.
        /// </summary>
        public LiveChatParameters(string[] argsToParse)
        {
            HostApplicationName = DefaultHostApplication;

            foreach (var arg in argsToParse)
            {
                if (arg.StartsWith($"{ArgsStartChar}{Reflect.ExtractPropertyName(() => Language)}{ArgsValuePrefixChar}", StringComparison.InvariantCultureIgnoreCase))
                {
                    var resultValue = Parse(arg);

                    if (resultValue != null)
                    {
                        // Enum.Parse throws when the value is not a SoftwareLanguage member. A
                        // missing value leaves Language at its default.
                        Language = (SoftwareLanguage) Enum.Parse(typeof(SoftwareLanguage), resultValue);
                    }
                }

                else if (arg.StartsWith($"{ArgsStartChar}{Reflect.ExtractPropertyName(() => CyvivexHelpUrl)}{ArgsValuePrefixChar}", StringComparison.InvariantCultureIgnoreCase))
                {
                    CyvivexHelpUrl = Parse(arg);
                }

                else if (arg.StartsWith($"{ArgsStartChar}{Reflect.ExtractPropertyName(() => CyvivexWebPage)}{ArgsValuePrefixChar}", StringComparison.InvariantCultureIgnoreCase))
                {
                    CyvivexWebPage = Parse(arg);
                }

                else if (arg.StartsWith($"{ArgsStartChar}{Reflect.ExtractPropertyName(() => CyvivexActiveUserFullName)}{ArgsValuePrefixChar}", StringComparison.InvariantCultureIgnoreCase))
                {
                    CyvivexActiveUserFullName = Parse(arg);
                }

                else if (arg.StartsWith($"{ArgsStartChar}{Reflect.ExtractPropertyName(() => PharmacyId)}{ArgsValuePrefixChar}", StringComparison.InvariantCultureIgnoreCase))
                {
                    PharmacyId = Parse(arg);
                }

                else if (arg.StartsWith($"{ArgsStartChar}{Reflect.ExtractPropertyName(() => PharmacyName)}{ArgsValuePrefixChar}", StringComparison.InvariantCultureIgnoreCase))
                {
                    PharmacyName = Parse(arg);
                }

                else if (arg.StartsWith($"{ArgsStartChar}{Reflect.ExtractPropertyName(() => IsDevGroup)}{ArgsValuePrefixChar}", StringComparison.InvariantCultureIgnoreCase))
                {
                    // A value that is not a boolean leaves IsDevGroup at false.
                    if (Boolean.TryParse(Parse(arg), out bool isDevGroup))
                    {
                        IsDevGroup = isDevGroup;
                    }
                }

                else if (arg.StartsWith($"{ArgsStartChar}{Reflect.ExtractPropertyName(() => HostApplicationName)}{ArgsValuePrefixChar}", StringComparison.InvariantCultureIgnoreCase))
                {
                    HostApplicationName = Parse(arg);
                }
            }
        }

        /// <summary>
        /// Each token is quoted so that a value with spaces, such as a full name, stays one
        /// argument on a command line. A null value is written as "/PharmacyName::", which Parse
        /// later reads back as null.
        /// </summary>
        public string ToArgs()
        {
            return $"{Format(CyvivexHelpUrl, Reflect.ExtractPropertyName(() => CyvivexHelpUrl))} {Format(CyvivexWebPage, Reflect.ExtractPropertyName(() => CyvivexWebPage))} {Format(CyvivexActiveUserFullName, Reflect.ExtractPropertyName(() => CyvivexActiveUserFullName))} {Format(PharmacyId, Reflect.ExtractPropertyName(() => PharmacyId))} {Format(PharmacyName, Reflect.ExtractPropertyName(() => PharmacyName))} {Format(Language.ToStringForExport(), Reflect.ExtractPropertyName(() => Language))} {Format(IsDevGroup.ToStringForExport(), Reflect.ExtractPropertyName(() => IsDevGroup))} {Format(HostApplicationName, Reflect.ExtractPropertyName(() => HostApplicationName))}";
        }

        /// <summary>
        /// Splits on "::" and drops empty pieces, then returns the second piece. For example,
        /// "/PharmacyId::42" gives "42", while "/PharmacyId::" leaves one piece and gives null. Any
        /// text after a further "::" is dropped.
        /// </summary>
        private static string Parse(string arg)
        {
            if (!String.IsNullOrWhiteSpace(arg))
            {
                var splitedArg = arg.Split(new[] {ArgsValuePrefixChar}, StringSplitOptions.RemoveEmptyEntries);

                if (splitedArg.Length > 1)
                {
                    return splitedArg[1];
                }
            }

            return null;
        }

        /// <summary>
        /// With no property name, the token becomes "/::value".
        /// </summary>
        private static string Format(string propertyValue, string propertyName = null)
        {
            return $"\"{ArgsStartChar}{propertyName}{ArgsValuePrefixChar}{propertyValue}\"";
        }
    }
}
