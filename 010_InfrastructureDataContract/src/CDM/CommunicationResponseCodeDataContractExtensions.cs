/*
 * Helpers that classify a response code and format lists of codes. The four predicates share one
 * pattern: they return false for null, and otherwise return true only when the type is Rejected
 * and Code matches one of a fixed set of strings, ignoring case. DisplayedMessage renders an array
 * into a StringBuilder, and CanSynchronize builds on IsClaimIdenticalCode to test a whole
 * sequence.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Infrastructure.DataContract.Common;
using Infrastructure.DataContract.Enum;

namespace Infrastructure.DataContract.CDM
{
    public static class CommunicationResponseCodeDataContractExtensions
    {
        public static bool IsClaimIdenticalCode(this CommunicationResponseCodeDataContract communicationResponseCode)
        {
            if (communicationResponseCode == null) return false;

            // Static String.Equals with InvariantCultureIgnoreCase, so a lowercase "a3" also
            // matches and a null Code simply yields false.
            return communicationResponseCode.CommunicationType == CommunicationType.Rejected &&
                    String.Equals("A3", communicationResponseCode.Code,
                        StringComparison.InvariantCultureIgnoreCase);
        }

        public static bool IsRefillTooSoonCode(this CommunicationResponseCodeDataContract communicationResponseCode)
        {
            if (communicationResponseCode == null) return false;

            // Either of two codes counts; for example, Rejected with "kp" returns true, while any
            // other type with "KP" returns false.
            return communicationResponseCode.CommunicationType == CommunicationType.Rejected &&
                    (String.Equals("D7", communicationResponseCode.Code,
                        StringComparison.InvariantCultureIgnoreCase)
                    ||
                    String.Equals("KP", communicationResponseCode.Code,
                        StringComparison.InvariantCultureIgnoreCase));
        }

        public static bool IsCOBAllowed(this CommunicationResponseCodeDataContract communicationResponseCode)
        {
            if (communicationResponseCode == null) return false;

            return communicationResponseCode.CommunicationType == CommunicationType.Rejected &&
                    (String.Equals("D1", communicationResponseCode.Code,
                        StringComparison.InvariantCultureIgnoreCase)
                    ||
                    String.Equals("C5", communicationResponseCode.Code,
                        StringComparison.InvariantCultureIgnoreCase)
                    ||
                    String.Equals("C9",
                        communicationResponseCode.Code, StringComparison.InvariantCultureIgnoreCase)
                    ||
                    String.Equals("CO", communicationResponseCode.Code,
                        StringComparison.InvariantCultureIgnoreCase)
                    ||
                    String.Equals("KC", communicationResponseCode.Code,
                        StringComparison.InvariantCultureIgnoreCase));
        }

        public static bool IsInitialMeetingRequiredCode(this CommunicationResponseCodeDataContract communicationResponseCode)
        {
            if (communicationResponseCode == null) return false;

            return communicationResponseCode.CommunicationType == CommunicationType.Rejected &&
                    String.Equals("H2",
                        communicationResponseCode.Code, StringComparison.InvariantCultureIgnoreCase);
        }

        public static StringBuilder DisplayedMessage(this CommunicationResponseCodeDataContract[] communicationResponseCodes, string listCodesNotToPrint, bool lineByLine, bool lowerDescription, System.Globalization.CultureInfo CultureInfo)
        {
            StringBuilder sb = new StringBuilder("");

            // Splits the exclusion list on commas and trims each entry, so "A3, D7" becomes A3 and
            // D7; a null or empty list excludes nothing.
            string[] codesNotToPrint = string.IsNullOrEmpty(listCodesNotToPrint) ? new string[] { } : listCodesNotToPrint.Split(',').Select(code => code.Trim()).ToArray();

            if (communicationResponseCodes != null)
            {
                foreach (var code in communicationResponseCodes)
                {
                    // Unlike the predicates, this match is exact and case-sensitive, so an
                    // exclusion of "a3" does not hide code A3. A null element in the array throws
                    // here.
                    if (codesNotToPrint.All(c => c != code.Code))
                    {
                        // In comma mode the separator comes before every kept entry, including the
                        // first: code A3 with description Duplicate and code D7 with none give ",
                        // A3 - Duplicate, D7".
                        if (!lineByLine)
                        {
                            sb.Append(", ");
                        }

                        // Falls back to the bare code when there is no description text for the
                        // given culture.
                        if (code.Description == null || String.IsNullOrEmpty(code.Description.GetLanguage(CultureInfo)))
                        {
                            sb.Append(code.Code);
                        }
                        else
                        {
                            // ToLower uses the current culture, not the CultureInfo argument.
                            sb.AppendFormat("{0} - {1}", code.Code, lowerDescription ? code.Description.GetLanguage(CultureInfo).ToLower() : code.Description.GetLanguage(CultureInfo));
                        }

                        if (lineByLine) 
                        { 
                            sb.AppendLine(); 
                        }
                    }
                }
            }
            return sb;
        }

        /// <summary>
        /// True only when the sequence is non-null and holds at least one claim-identical code
        /// while the third party is null or matches neither constant id. An empty sequence returns
        /// false, and null entries just fail the test. The third party check runs inside Any, only
        /// for a matching code.
        /// </summary>
        public static bool CanSynchronize(this IEnumerable<CommunicationResponseCodeDataContract> communicationResponseCodes, ThirdPartyDataContract thirdParty)
        {
            return communicationResponseCodes != null && communicationResponseCodes.Any(c => c.IsClaimIdenticalCode() 
            && (thirdParty == null || (thirdParty.UniqueId != ConstantUniqueIds.AssureThirdPartyUniqueId && thirdParty.UniqueId != ConstantUniqueIds.RssfpThirdPartyUniqueId)));
        }
    }
}
