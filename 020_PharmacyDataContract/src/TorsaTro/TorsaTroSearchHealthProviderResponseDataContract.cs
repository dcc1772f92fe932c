/*
 * Response base fields plus the matching HealthProviderDataContract entries, whose Enabled flags
 * are computed rather than sent.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.TorsaTro
{
    [DataContract]
    public class TorsaTroSearchHealthProviderResponseDataContract : TorsaTroResponseBase
    {
        [DataMember]
        public List<HealthProviderDataContract> HealthProviders { get; set; }
    }
}
