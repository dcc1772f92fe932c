/*
 * Header of a fax in a message list. It extends MailHeaderDataContract with the recipient, the
 * patient's name and ids, the direction and a CommunicationFaxStatus.
 */
using System;
using System.Runtime.Serialization;
using Infrastructure.DataContract.Enum;

namespace Infrastructure.DataContract.Messaging.SecureMail
{
    [DataContract]
    public class FaxHeader : MailDataContract.MailHeaderDataContract
    {
        [DataMember]
        public string To { get; set; }

        [DataMember]
        public string PatientName { get; set; }

        /// <summary>
        /// PatientId is nullable but PatientUniqueId is a plain Guid, so the Guid is always sent
        /// with some value.
        /// </summary>
        [DataMember]
        public long? PatientId { get; set; }

        [DataMember]
        public Guid PatientUniqueId { get; set; }

        [DataMember]
        public bool IsInbound { get; set; }

        [DataMember]
        public CommunicationFaxStatus Status { get; set; }   
    }
}
