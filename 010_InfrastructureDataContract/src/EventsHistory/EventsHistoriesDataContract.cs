/*
 * An array of event history entries plus a nullable total record count, both serialized.
 */
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.EventsHistory
{
    [DataContract]
    public class EventsHistoriesDataContract
    {
        [DataMember]
        public EventsHistoryDataContract[] EventsHistories { get; set; }

        [DataMember]
        public int? TotalNumberOfRecords { get; set; }
    }
}
