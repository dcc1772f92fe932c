/*
 * Envelope for a messaging call. The non-generic class holds the connection settings and a user
 * context, and the generic subclass adds a typed Request payload, such as a GetMessageRequest.
 */
using System.Runtime.Serialization;
using Infrastructure.DataContract.Data;

namespace Infrastructure.DataContract.Messaging
{
    [DataContract]
    public class MessagingServiceDataContract
    {
        /// <summary>
        /// Sets only MessagingServiceInfo; SerializableSimpleUserContext stays null until it is
        /// assigned.
        /// </summary>
        public MessagingServiceDataContract(MessagingServiceInfoDataContract messagingServiceInfo)
        {
            MessagingServiceInfo = messagingServiceInfo;
        }

        [DataMember]
        public MessagingServiceInfoDataContract MessagingServiceInfo { get; set; }

        [DataMember]        
        public SerializableSimpleUserContext SerializableSimpleUserContext {get; set; }
    }

    [DataContract]
    public class MessagingServiceDataContract<T> : MessagingServiceDataContract
    {
        public MessagingServiceDataContract(MessagingServiceInfoDataContract messagingServiceInfo) : base(messagingServiceInfo)
        {

        }

        /// <summary>
        /// Request body of type T; for example,
        /// MessagingServiceDataContract&lt;MoveMessageRequest&gt; carries a MoveMessageRequest
        /// here.
        /// </summary>
        [DataMember]
        public T Request { get; set; }
    }
}
