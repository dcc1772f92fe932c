/*
 * Response wrapper that adds the proxy CreateErarResponse to the fields inherited from
 * TorsaTroResponseBase.
 */
using System.Runtime.Serialization;
using Infrastructure.DataContract.TorsaTro.Proxy.ERenewalAuthorizationRequest;

namespace Pharmacy.DataContract.TorsaTro
{
    [DataContract]
    public class TorsaTroGetCreateERarResponseDataContract : TorsaTroResponseBase
    {
        [DataMember]
        public CreateErarResponse CreateErarResponse { get; set; }
    }
}
