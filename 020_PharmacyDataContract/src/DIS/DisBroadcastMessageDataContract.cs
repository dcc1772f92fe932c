/*
 * Carries one broadcast message as a serializable contract that can copy itself: its priority,
 * source, topic, date and requested action.
 */
using Infrastructure.DataContract.Enum;
using System;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.DIS
{
    [DataContract]
    public class DisBroadcastMessageDataContract
    {
        /// <summary>
        /// For objects created with new, both enums start at None. DataContractSerializer does not
        /// run constructors, so a deserialized instance takes these values from the payload
        /// instead.
        /// </summary>
        public DisBroadcastMessageDataContract()
        {
            this.Priority = DisPriorityCode.None;
            this.ActionRequest = MessageAction.None;
        }

        [DataMember]
        public int Count { get; set; }

        [DataMember]
        public string Id { get; set; }

        [DataMember]
        public DisPriorityCode Priority { get; set; }

        [DataMember]
        public string Source { get; set; }

        [DataMember]
        public string Subject { get; set; }

        [DataMember]
        public string Detail { get; set; }

        [DataMember]
        public string TopicId { get; set; }

        [DataMember]
        public string TopicName { get; set; }

        [DataMember]
        public DateTime Date { get; set; }

        [DataMember]
        public MessageAction ActionRequest { get; set; }

        /// <summary>
        /// Copies all ten members into a new instance. Each one is a string, enum, int or DateTime,
        /// so changing the copy never changes the source.
        /// </summary>
        public DisBroadcastMessageDataContract Clone()
        {
            return new DisBroadcastMessageDataContract
            {
                Count = Count,
                Id = Id,
                Priority = Priority,
                Source = Source,
                Subject = Subject,
                Detail = Detail,
                TopicId = TopicId,
                TopicName = TopicName,
                Date = Date,
                ActionRequest = ActionRequest
            };
        }
    }
}
