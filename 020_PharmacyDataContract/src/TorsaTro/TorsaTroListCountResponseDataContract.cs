/*
 * Response base fields plus a single int Count.
 */
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.TorsaTro
{
    [DataContract]
    public class TorsaTroListCountResponseDataContract : TorsaTroResponseBase
    {
        [DataMember]
        public int Count { get; set; }
    }
}
