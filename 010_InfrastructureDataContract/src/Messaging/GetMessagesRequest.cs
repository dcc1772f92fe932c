/*
 * Request for a folder's messages. Start, NumberOfMessages and PatientUniqueId are nullable, so
 * each can be sent with no value at all.
 */
using System;
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.Messaging
{
    [DataContract]
    public class GetMessagesRequest
    {
        [DataMember]
        public string FolderName { get; set; }

        [DataMember]
        public long? Start { get; set; }

        [DataMember]
        public int? NumberOfMessages { get; set; }

        [DataMember]
        public Guid? PatientUniqueId { get; set; }
    }
}
