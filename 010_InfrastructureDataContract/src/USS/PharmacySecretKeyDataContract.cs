/*
 * Pairs a tenant and pharmacy system with a secret key. Unlike the other USS contracts, it does
 * not derive from DataContractBase.
 */
using System.Runtime.Serialization;
using Infrastructure.DataContract.USS.Enum;

namespace Infrastructure.DataContract.USS
{
    [DataContract]
    public class PharmacySecretKeyDataContract
    {
        [DataMember]
        public int TenantId { get; set; }

        [DataMember]
        public PharmacySystem System { get; set; }

        [DataMember]
        public string SecretKey { get; set; }
    }
}
