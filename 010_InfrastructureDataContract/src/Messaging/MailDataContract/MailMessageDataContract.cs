/*
 * Abstract serializable body of a mail or fax message, with SecureMailMessage and FaxMessage
 * registered as known subclasses for both serializers. Subclasses copy another message through
 * CopyFrom and can clone lists of ICloneable members with GetClonedList.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Mail;
using System.Runtime.Serialization;
using System.Text;
using System.Xml.Serialization;
using Infrastructure.DataContract.Messaging.SecureMail;

namespace Infrastructure.DataContract.Messaging.MailDataContract
{
    [XmlInclude(typeof(SecureMailMessage))]
    [XmlInclude(typeof (FaxMessage))]
    [KnownType(typeof(SecureMailMessage))]
    [KnownType(typeof(FaxMessage))]
    [DataContract]
    public abstract class MailMessageDataContract
    {
        [DataMember]
        public long Uid { get;  set; }

        [DataMember]
        public string MessageId { get;  set; }

        [DataMember]
        public bool IsBodyHtml { get;  set; }

        [DataMember]
        public string Body { get;  set; }

        [DataMember]
        public MailAddressDataContract From { get;  set; }

        [DataMember]
        public string Subject { get;  set; }

        [DataMember]
        public Encoding BodyEncoding { get;  set; }

        [DataMember]
        public Encoding SubjectEncoding { get;  set; }

        [DataMember]
        public DeliveryNotificationOptions DeliveryNotificationOptions { get;  set; }


        [DataMember]
        public CollectionDataContract Headers { get;  set; }

        [DataMember]
        public MailPriority Priority { get;  set; }

        protected MailMessageDataContract()
        { 
            // Headers starts as an empty collection so derived types can add to it without a null
            // check.
            Headers = new CollectionDataContract();
        }

        /// <summary>
        /// From and Headers are cloned so the copy owns them, while the Encoding objects are shared
        /// references. A null source throws.
        /// </summary>
        protected void CopyFrom(MailMessageDataContract secureMail)
        {
            Uid = secureMail.Uid;
            MessageId = secureMail.MessageId;
            IsBodyHtml = secureMail.IsBodyHtml;
            Body = secureMail.Body;
            From = secureMail.From == null ? null : (MailAddressDataContract)secureMail.From.Clone();
            Subject = secureMail.Subject;
            BodyEncoding = secureMail.BodyEncoding;
            SubjectEncoding = secureMail.SubjectEncoding;
            DeliveryNotificationOptions = secureMail.DeliveryNotificationOptions;
            // A null Headers on the source stays null here, replacing the empty collection set by
            // the constructor.
            Headers = secureMail.Headers == null ? null : (CollectionDataContract)secureMail.Headers.Clone();
            Priority = secureMail.Priority;
        }

        /// <summary>
        /// A null list gives null, not an empty list. Each item's Clone must return a T, or the
        /// cast throws InvalidCastException.
        /// </summary>
        protected static List<T> GetClonedList<T>(IEnumerable<T> originalList) where T : ICloneable
        {
            return originalList == null ? null : originalList.Select(itemList => (T) itemList.Clone()).ToList();
        }
    }
}
