/*
 * Requests a notification of the given message type for a batch, with an optional delay that is
 * null when none is given.
 */
using Infrastructure.DataContract;
using Infrastructure.DataContract.Enum;
using System;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Group
{
    [DataContract]
    public class BatchSendNotificationParamDataContract : DataContractBase
    {
        [DataMember]
        public CommunicationNotificationMessageType MessageType { get; set; }

        [DataMember]
        public Nullable<int> Delay { get; set; }
    }
}
