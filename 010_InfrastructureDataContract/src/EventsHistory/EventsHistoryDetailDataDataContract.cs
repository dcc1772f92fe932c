/*
 * One labelled detail of an event carrying only a new value, as a plain string rather than
 * StringDataContract.
 */
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.EventsHistory
{
    [DataContract]
    public class EventsHistoryDetailDataDataContract : DataContractBase
    {
        [DataMember]
        public Enum.LabelType LabelType { get; set; }

        [DataMember]
        public string NewValue { get; set; }
    }
}
