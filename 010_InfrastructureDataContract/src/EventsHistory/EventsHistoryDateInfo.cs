/*
 * Pairs a reference id with its creation and last modification dates, each nullable so either can
 * be absent.
 */
using System;
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.EventsHistory
{
    [DataContract]
    public class EventsHistoryDateInfo
    {
        [DataMember]
        public Guid ReferenceUniqueId { get; set; }

        [DataMember]
        public DateTime? Creation { get; set; }

        [DataMember]
        public DateTime? LastModification { get; set; }
    }
}
