/*
 * Header of a secure mail message. It adds To, Cc and Bcc address lists to MailHeaderDataContract
 * and gives a one-line ToString for display.
 */
using Infrastructure.DataContract.Messaging.MailDataContract;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.Messaging.SecureMail
{
    [DataContract]
    public class SecureMailHeader : MailHeaderDataContract
    {
        [DataMember]
        public List<MailAddressDataContract> To { get; set; }

        [DataMember]
        public List<MailAddressDataContract> Cc { get; set; }

        [DataMember]
        public List<MailAddressDataContract> Bcc { get; set; }

        /// <summary>
        /// Starts all three lists empty, so callers can add addresses without creating the lists
        /// first.
        /// </summary>
        public SecureMailHeader()
        {
            To = new List<MailAddressDataContract>();
            Cc = new List<MailAddressDataContract>();
            Bcc = new List<MailAddressDataContract>();
        }

        public override string ToString()
        {
            // Joins the first To address, Subject, the short date, the short time and Uid in
            // parentheses, formatting date and time in the current culture. When To is null or
            // empty, the text begins with a space.
            return string.Format("{0} {1} {2} {3} ({4})",
                To != null && To.Any() ? To.First().Address : string.Empty,
                Subject,
                TimeStamp.ToShortDateString(),
                TimeStamp.ToShortTimeString(),
                Uid);
        }
    }
}
