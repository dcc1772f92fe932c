/*
 * Carries an authorization value as raw bytes, which are not interpreted here.
 */
using Infrastructure.DataContract;
using System.Runtime.Serialization;


namespace Pharmacy.DataContract.TorsaTro
{
    [DataContract]
    public class TorsaTroAuthorizationDataContract : DataContractBase
    {
        [DataMember]
        public byte[] Authorization { get; set; }
    }
}
