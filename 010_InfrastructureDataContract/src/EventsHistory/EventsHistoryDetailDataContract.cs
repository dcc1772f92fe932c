/*
 * One labelled detail of an event, giving its original and new values as StringDataContract
 * instances.
 */
using System.Runtime.Serialization;
using Infrastructure.DataContract.Common;

namespace Infrastructure.DataContract.EventsHistory
{
    [DataContract]
    public class EventsHistoryDetailDataContract : DataContractBase
    {
        [DataMember]
        public Enum.LabelType LabelType { get; set; }

        [DataMember]
        public StringDataContract OriginalValue { get; set; }

        [DataMember]
        public StringDataContract NewValue { get; set; }
    }
}
