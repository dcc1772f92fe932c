/*
 * Data contract for a broadcast mail message that carries the same five broadcast fields as the
 * header contract and supports cloning. Clone creates an empty instance and passes it to CopyTo,
 * which calls CopyFrom on the new object. CopyFrom copies the base message fields through the base
 * class first, then the broadcast fields.
 */
using System;
using System.Runtime.Serialization;
using Infrastructure.DataContract.Messaging.MailDataContract;

namespace Infrastructure.DataContract.Messaging.SecureMail
{
    [DataContract]
    public class BroadcastMessage : MailMessageDataContract, ICloneable
    {
        [DataMember]
        public string To { get; set; }

        [DataMember]
        public string Topic { get; set; }

        [DataMember]
        public string PreviousTopic { get; set; }

        [DataMember]
        public DateTime EffectiveTime { get; set; }

        [DataMember]
        public DateTime? ExpiryDate { get; set; }

        protected void CopyFrom(BroadcastMessage broadcastMessage)
        {
            base.CopyFrom(broadcastMessage);
            To = broadcastMessage.To;
            Topic = broadcastMessage.Topic;
            PreviousTopic = broadcastMessage.PreviousTopic;
            EffectiveTime = broadcastMessage.EffectiveTime;
            // The strings are shared by reference but are immutable, and the DateTime values are
            // copied, so these fields leave the copy independent of the source.
            ExpiryDate = broadcastMessage.ExpiryDate;
        }

        protected void CopyTo(BroadcastMessage broadcastMessage)
        {
            broadcastMessage.CopyFrom(this);
        }

        public object Clone()
        {
            var newBroadcastMessage = new BroadcastMessage();
            CopyTo(newBroadcastMessage);
            // Returned as object to satisfy ICloneable, so callers cast the result back to
            // BroadcastMessage.
            return newBroadcastMessage;
        }
    }
}
