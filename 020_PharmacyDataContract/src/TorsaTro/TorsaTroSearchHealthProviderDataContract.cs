/*
 * Carries only the free search text, with no request base fields and no language.
 */
using Infrastructure.DataContract;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.TorsaTro
{
    [DataContract]
    public class TorsaTroSearchHealthProviderDataContract : DataContractBase
    {
        [DataMember]
        public string SearchText { get; set; }
    }
}
