/*
 * Holds an array of CDM event history records and an optional total record count.
 */
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.CDM
{
    [DataContract]
    public class CdmEventsHistoriesDataContract
    {
        [DataMember]
        public CdmEventsHistoryDataContract[] EventsHistories { get; set; }

        [DataMember]
        public int? TotalNumberOfRecords { get; set; }
    }
}
