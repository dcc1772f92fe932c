/*
 * Generic DIS request that carries a query contract of type T together with the patient's consent
 * for that query.
 */
using System.Runtime.Serialization;
using Infrastructure.DataContract;
using Infrastructure.DataContract.DIS;

namespace Pharmacy.DataContract.DIS
{
    public class DisQueryRequestDataContract<T> : DisRequestDataContract  where T : DataContractBase
    {
        [DataMember]
        public T QueryDataContract { get; set; }

        [DataMember]
        public DisConsent Consent { get; set; }
    }
}
