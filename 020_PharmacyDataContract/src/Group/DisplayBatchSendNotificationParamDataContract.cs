/*
 * Display-side notification request. It holds the message type and optional delay of
 * BatchSendNotificationParamDataContract, plus the IsModification flag.
 */
using Infrastructure.DataContract;
using Infrastructure.DataContract.Enum;
using System;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Group
{
    [DataContract]
    public class DisplayBatchSendNotificationParamDataContract : DataContractBase
    {
        [DataMember]
        public bool IsModification { get; set; }

        [DataMember]
        public CommunicationNotificationMessageType MessageType { get; set; }

        [DataMember]
        public Nullable<int> Delay { get; set; }
    }
}
