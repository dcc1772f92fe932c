/*
 * Abstract serializable header of a mail or fax message: identity, subject, sender, timestamps,
 * flags and priority, with read and answered state derived from the flags. Known-type and
 * XML-include attributes let both serializers send SecureMailHeader and FaxHeader instances where
 * this base type is declared.
 */
using System;
using System.Net.Mail;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using Infrastructure.DataContract.Messaging.SecureMail;


namespace Infrastructure.DataContract.Messaging.MailDataContract
{
    [XmlInclude(typeof(SecureMailHeader))]
    [XmlInclude(typeof(FaxHeader))]
    [KnownType(typeof(SecureMailHeader))]
    [KnownType(typeof(FaxHeader))]
    [DataContract]
    public abstract class MailHeaderDataContract
    {
        [DataMember]
        public Int64 Uid { get;  set; }

        [DataMember]
        public string MessageId { get;  set; }
             
        [DataMember]
        public string Subject { get;  set; }

        [DataMember]
        public MailAddressDataContract From { get;  set; }

        [DataMember]
        public DateTime TimeStamp { get;  set; }

        [DataMember]
        public DateTime? ModificationDate { get;  set; }

        [DataMember]
        public MessageFlags MessageFlags { get;  set; }

        [DataMember]
        public System.Net.Mail.MailPriority Priority { get;  set; }

        /// <summary>
        /// True when the Seen bit is set in MessageFlags, whatever other bits are present.
        /// </summary>
        public bool IsRead
        {
            get { return FlagsIsRead(MessageFlags); }
        }

        /// <summary>
        /// The static form lets callers test raw flag values without a header instance.
        /// </summary>
        public static bool FlagsIsRead(MessageFlags messageFlags)
        {
            return messageFlags.HasFlag(MessageFlags.Seen);
        }

        public bool IsAnswered
        {
            get { return FlagsIsAnswered(MessageFlags); }
        }

        public static bool FlagsIsAnswered(MessageFlags messageFlags)
        {
            return messageFlags.HasFlag(MessageFlags.Answered);
        }

        public override string ToString()
        {
            // Example: subject "Report" with Uid 42 reads "Report <short date> <short time> (42)",
            // with the date and time formatted in the current culture.
            return string.Format("{0} {1} {2} ({3})",
                Subject,
                TimeStamp.ToShortDateString(),
                TimeStamp.ToShortTimeString(),
                Uid);
        }

        protected MailHeaderDataContract()
        {  }


    }
}
