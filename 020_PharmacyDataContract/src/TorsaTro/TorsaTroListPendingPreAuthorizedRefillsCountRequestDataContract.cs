/*
 * Request adding one int, NbDays, to the base request fields.
 */
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.TorsaTro
{
    [DataContract]
    public class TorsaTroListPendingPreAuthorizedRefillsCountRequestDataContract : TorsaTroBaseRequestDataContract
    {
        [DataMember]
        public int NbDays { get; set; }
    }
}
