/*
 * Carries what a queued outgoing message needs: its secure mail data, its attachments, and
 * recipient details such as a recipient number and name plus fax cover page settings.
 */
namespace Infrastructure.DataContract.Messaging.MailDataContract
{
    using System.Collections.Generic;
    using System.Runtime.Serialization;
    using Infrastructure.DataContract.Messaging.SecureMail;

    [DataContract]
    public class QueuedMailMessageDataContract
    {
        public SecureMailData SecureMailData { get; set; }

        public List<AttachmentDataContract> Attachments { get; set; }

        public string RecipientNumber { get; set; }
        public string RecipientName { get; set; }
        public bool CustomFaxCoverPage { get; set; }
        public string FaxCoverPagePriority { get; set; }
    }
}
