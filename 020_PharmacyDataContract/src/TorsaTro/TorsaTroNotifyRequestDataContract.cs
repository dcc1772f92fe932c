/*
 * Carries three lists of long ids, Requests, IvrRequests and UnsubscribeRequests, serialized in
 * that order because of their DataMember Order values.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;
using Infrastructure.DataContract;

namespace Pharmacy.DataContract.TorsaTro
{
    [DataContract]
    public class TorsaTroNotifyRequestDataContract
    {
        [DataMember(Order = 0)]
        public List<long> Requests { get; set; }

        [DataMember(Order = 1)]
        public List<long> IvrRequests { get; set; }

        [DataMember(Order = 2)]
        public List<long> UnsubscribeRequests { get; set; }
    }
}
