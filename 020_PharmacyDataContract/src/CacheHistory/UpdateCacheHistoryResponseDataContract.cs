/*
 * Serializable response pairing a cache display object, which has no members of its own, with an
 * array of long checksums.
 */
namespace Pharmacy.DataContract.CacheHistory
{
    using System.Runtime.Serialization;

    [DataContract]
    public class UpdateCacheHistoryResponseDataContract
    {
        [DataMember]
        public CacheHistoryDisplayDataContract CacheObject { get; set; }
        [DataMember]
        public long[] Checksum { get; set; }
    }
}
