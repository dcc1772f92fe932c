/*
 * Data contract for the header of a broadcast mail. It adds a recipient string, a current and
 * previous topic, an effective time and an optional expiry to the base mail header, each
 * serialized as a data member.
 */
using System;
using System.Runtime.Serialization;
using Infrastructure.DataContract.Messaging.MailDataContract;

namespace Infrastructure.DataContract.Messaging.SecureMail
{
    [DataContract]
    public class BroadcastHeader : MailHeaderDataContract
    {
        [DataMember]
        public string To { get; set; }

        [DataMember]
        public string Topic { get; set; }

        [DataMember]
        public string PreviousTopic { get; set; }

        [DataMember]
        public DateTime EffectiveTime { get; set; }

        /// <summary>
        /// Nullable, so a header can carry no expiry at all, while EffectiveTime always holds some
        /// DateTime value.
        /// </summary>
        [DataMember]
        public DateTime? ExpiryDate { get; set; }
        public BroadcastHeader()
        {
        }
    }
}
