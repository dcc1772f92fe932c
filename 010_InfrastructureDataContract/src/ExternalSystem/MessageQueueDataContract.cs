/*
 * Represents one queued message exchanged with an external system: creator, establishment and
 * workstation, system and message type, priority, outgoing payload, received reply, processing
 * state and error text. The created, sent and received timestamps are nullable, so any of them can
 * be left without a value.
 */
using Infrastructure.DataContract.ExternalSystem.Enum;
using System;
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.ExternalSystem
{
    [DataContract]
    public class MessageQueueDataContract : DataContractBase
    {
        [DataMember]
        public string MessageControlId { get; set; }

        [DataMember]
        public Guid EstablishmentUniqueId { get; set; }

        [DataMember]
        public Guid WorkstationUniqueId { get; set; }

        [DataMember]
        public long ExternalSystemId { get; set; }

        [DataMember]
        public long MessageTypeId { get; set; }

        [DataMember]
        public EnumQueuePriority QueuePriority { get; set; }

        [DataMember]
        public Guid CreatedBy { get; set; }

        [DataMember]
        public DateTime? CreatedDateTime { get; set; }

        [DataMember]
        public string MessageData { get; set; }

        [DataMember]
        public DateTime? SentDateTime { get; set; }

        [DataMember]
        public string ReceivedMessage { get; set; }

        [DataMember]
        public DateTime? ReceivedDateTime { get; set; }

        /// <summary>
        /// Despite the Id suffix, this is typed as the QueueMessageState enum and serializes as
        /// that enum rather than as a number.
        /// </summary>
        [DataMember]
        public QueueMessageState MessageStateId { get; set; }

        [DataMember]
        public string MessageError { get; set; }
    }
}
