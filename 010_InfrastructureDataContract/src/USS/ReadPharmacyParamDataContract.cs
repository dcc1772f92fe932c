/*
 * Request holding the tenant ids to read pharmacies for.
 */
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.USS
{
    [DataContract]
    public class ReadPharmacyParamDataContract
    {
        [DataMember]
        public int[] TenantIds { get; set; }
    }
}
