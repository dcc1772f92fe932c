/*
 * Extends MailMessageDataContract with address lists, alternate views, attachments, threading
 * fields, attached SecureMailData and an encryption flag. Clone builds a new message and runs
 * CopyTo, which calls the new message's CopyFrom with this message as the source. CopyFrom first
 * runs the base CopyFrom, then copies this type's own members, cloning the lists and
 * SecureMailData.
 */
namespace Infrastructure.DataContract.Messaging.SecureMail
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.Serialization;
    using Infrastructure.DataContract.Messaging.MailDataContract;

    [DataContract]
    public class SecureMailMessage : MailMessageDataContract, ICloneable
    {
        [DataMember]
        public List<MailAddressDataContract> To { get; set; }

        [DataMember]
        public List<MailAddressDataContract> Cc { get; set; }

        [DataMember]
        public List<MailAddressDataContract> Bcc { get; set; }

        [DataMember]
        public List<MailAddressDataContract> ReplyToList { get; set; }

        [DataMember]
        public List<AlternateViewDataContract> AlternateViews { get; set; }

        [DataMember]
        public SecureMailData SecureMailData { get; set; }

        [DataMember]
        public bool IsEncrypted { get; set; }

        [DataMember]
        public string InReplyTo { get; set; }

        [DataMember]
        public ReplyMode ReplyMode { get; set; }

        [DataMember]
        public List<string> References { get; set; }

        [DataMember]
        public List<AttachmentDataContract> Attachments { get; set; }

        /// <summary>
        /// Every list starts empty, so a new message can be filled without null checks.
        /// </summary>
        public SecureMailMessage()
        {
            To = new List<MailAddressDataContract>();
            Cc = new List<MailAddressDataContract>();
            Bcc = new List<MailAddressDataContract>();
            ReplyToList = new List<MailAddressDataContract>();
            AlternateViews = new List<AlternateViewDataContract>();
            References = new List<string>();
            Attachments = new List<AttachmentDataContract>();
        }

        protected void CopyFrom(SecureMailMessage secureMail)
        {
            base.CopyFrom(secureMail);
            // The address lists, alternate views and attachments come from GetClonedList.
            // References only needs a new list because its strings are immutable.
            To = GetClonedList(secureMail.To);
            Cc = GetClonedList(secureMail.Cc);
            Bcc = GetClonedList(secureMail.Bcc);
            ReplyToList = GetClonedList(secureMail.ReplyToList);
            AlternateViews = GetClonedList(secureMail.AlternateViews);
            IsEncrypted = secureMail.IsEncrypted;
            // A null SecureMailData on the source stays null instead of being cloned.
            SecureMailData = secureMail.SecureMailData == null ? null : (SecureMailData)secureMail.SecureMailData.Clone();
            InReplyTo = secureMail.InReplyTo;
            ReplyMode = secureMail.ReplyMode;
            References = secureMail.References == null ? null : new List<string>(secureMail.References);
            Attachments = GetClonedList(secureMail.Attachments);
        }

        protected void CopyTo(SecureMailMessage secureMail)
        {
            secureMail.CopyFrom(this);
        }

        /// <summary>
        /// ICloneable calls on a SecureMailMessage reach this method because the class lists
        /// ICloneable itself. The new message receives its values through CopyTo.
        /// </summary>
        public new object Clone()
        {
            var secureMail = new SecureMailMessage();
            this.CopyTo(secureMail);
            return secureMail;
        }
    }
}
