/*
 * Response base fields plus a bool telling whether the update completed.
 */
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.TorsaTro
{
    [DataContract]
    public class TorsaTroUpdateDocumentResponseDataContract : TorsaTroResponseBase
    {
        [DataMember]
        public bool UpdateComplete { get; set; }
    }
}
