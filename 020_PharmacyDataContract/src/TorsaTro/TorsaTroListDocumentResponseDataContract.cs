/*
 * Response base fields plus the list of TorsaTroDocumentDataContract entries being returned.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.TorsaTro
{
    [DataContract]
    public class TorsaTroListDocumentResponseDataContract : TorsaTroResponseBase
    {
        [DataMember]
        public List<TorsaTroDocumentDataContract> Documents { get; set; }
    }
}
