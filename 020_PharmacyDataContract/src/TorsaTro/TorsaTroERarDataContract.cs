/*
 * Wraps one proxy Erar object as a DataContractBase; TorsaTroGetListERarResponseDataContract holds
 * a list of these.
 */
using System.Runtime.Serialization;
using Infrastructure.DataContract;
using Infrastructure.DataContract.TorsaTro.Proxy.ERenewalAuthorizationRequest;

namespace Pharmacy.DataContract.TorsaTro
{
    [DataContract]
    public class TorsaTroERarDataContract : DataContractBase
    {        
        [DataMember]
        public Erar Erar { get; set; }        
    }
}
