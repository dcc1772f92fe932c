/*
 * Generic envelope pairing a request of any reference type with a reply channel string; both are
 * required, and the reply channel is serialized first.
 */
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.TorsaTro
{
    [DataContract]
    public class TorsaTroWebSyncMessage<TRequest> where TRequest : class
    {
        [DataMember(IsRequired = true, Order = 0)]
        public string ReplyChannel { get; set; }

        [DataMember(IsRequired = true, Order = 1)]
        public TRequest Request { get; set; }
    }
}
