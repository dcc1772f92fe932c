/*
 * Response wrapper that adds the proxy ListPhysiciansResponse, held in ListPhysicians, to the
 * TorsaTroResponseBase fields.
 */
using System.Runtime.Serialization;
using Infrastructure.DataContract.TorsaTro.Proxy.Manager;

namespace Pharmacy.DataContract.TorsaTro
{
    [DataContract]
    public class TorsaTroGetListPhysiciansResponseDataContract : TorsaTroResponseBase
    {
        [DataMember]
        public ListPhysiciansResponse ListPhysicians { get; set; }
    }
}
