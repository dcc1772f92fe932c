using System;
using System.Collections.Generic;
using System.Linq;
using Infrastructure.Common.Helpers;
using Infrastructure.DataContract.Messaging.MailDataContract;
using Infrastructure.DataContract.Messaging.SecureMail;

namespace Pharmacy.Presentation.Module.Communications.Utils
{
    /// <summary>
    /// Comparisons of message fields and address checks used by the compose and display screens.
    /// </summary>
    public static class EmailUtils
    {
        #region Public Methods

        /// <summary>
        /// Null and empty count as the same text.
        /// </summary>
        public static bool AreStringEqual(string a, string b)
        {
            return string.Equals(a ?? string.Empty, b ?? string.Empty, StringComparison.Ordinal);
        }

        /// <summary>
        /// Compares the addresses of two "Name &lt;address&gt;" texts, ignoring case and the names.
        /// </summary>
        public static bool SameEmailAddress(string a, string b)
        {
            var addressA = GetAddress(a);
            var addressB = GetAddress(b);
            if (string.IsNullOrEmpty(addressA) || string.IsNullOrEmpty(addressB))
            {
                return false;
            }

            return string.Equals(addressA, addressB, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// A fax number is valid when its digits (the last ten) make a ten-digit number.
        /// </summary>
        public static bool IsValidPhoneNumber(string phoneNumber)
        {
            return PhoneNumberHelper.IsValid(PhoneNumberHelper.StripPhoneNumber(phoneNumber));
        }

        /// <summary>
        /// The same recipients in any order; blank entries are ignored.
        /// </summary>
        public static bool AreRecipientsEquivalent(IEnumerable<string> a, IEnumerable<string> b)
        {
            var listA = CleanRecipients(a);
            var listB = CleanRecipients(b);
            return listA.Count == listB.Count && listA.All(x => listB.Contains(x, StringComparer.OrdinalIgnoreCase));
        }

        /// <summary>
        /// Null on both sides counts as equal; otherwise patient and prescriptions must match.
        /// </summary>
        public static bool AreSecureDataEquivalent(SecureMailData a, SecureMailData b)
        {
            return SecureMailData.CompareInstance(a, b);
        }

        /// <summary>
        /// The same attachments in any order; null counts as no attachment.
        /// </summary>
        public static bool AreAttachmentsEquivalent(IEnumerable<AttachmentDataContract> a, IEnumerable<AttachmentDataContract> b)
        {
            var listA = (a ?? Enumerable.Empty<AttachmentDataContract>()).ToList();
            var listB = (b ?? Enumerable.Empty<AttachmentDataContract>()).ToList();
            if (listA.Count != listB.Count)
            {
                return false;
            }

            foreach (var attachment in listA)
            {
                var match = listB.FirstOrDefault(x => AttachmentDataContract.CompareInstance(attachment, x));
                if (match == null)
                {
                    return false;
                }

                listB.Remove(match);
            }

            return true;
        }

        /// <summary>
        /// The address of a "Name &lt;address&gt;" text, or the whole text trimmed when it has no brackets.
        /// </summary>
        public static string GetAddress(string nameAddress)
        {
            if (string.IsNullOrWhiteSpace(nameAddress))
            {
                return string.Empty;
            }

            var start = nameAddress.LastIndexOf('<');
            var end = nameAddress.LastIndexOf('>');
            if (start >= 0 && end > start)
            {
                return nameAddress.Substring(start + 1, end - start - 1).Trim();
            }

            return nameAddress.Trim();
        }

        /// <summary>
        /// The name of a "Name &lt;address&gt;" text, or the address when it has no name.
        /// </summary>
        public static string GetName(string nameAddress)
        {
            if (string.IsNullOrWhiteSpace(nameAddress))
            {
                return string.Empty;
            }

            var start = nameAddress.LastIndexOf('<');
            var name = start > 0 ? nameAddress.Substring(0, start).Trim().Trim('"').Trim() : string.Empty;
            return string.IsNullOrEmpty(name) ? GetAddress(nameAddress) : name;
        }

        #endregion

        #region Private Methods

        private static List<string> CleanRecipients(IEnumerable<string> recipients)
        {
            return (recipients ?? Enumerable.Empty<string>())
                .Where(x => !string.IsNullOrWhiteSpace(x))
                .Select(x => x.Trim())
                .ToList();
        }

        #endregion
    }
}
