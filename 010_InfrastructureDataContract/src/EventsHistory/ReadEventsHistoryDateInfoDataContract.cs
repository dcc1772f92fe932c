/*
 * Request listing the reference ids to read date information for, as a Guid array.
 */
using System;
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.EventsHistory
{
    [DataContract]
    public class ReadEventsHistoryDateInfoDataContract
    {
        [DataMember]
        public Guid[] ReferencesUniqueId { get; set; }
    }
}
