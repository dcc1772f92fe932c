/*
 * Serializable result carrying one Condition string plus the identity members inherited from
 * DataContractBase.
 */
using System.Runtime.Serialization;
using Infrastructure.DataContract;

namespace Pharmacy.DataContract.Patient
{
    [DataContract]
    public class ConditionResultDataContract : DataContractBase
    {
        [DataMember]
        public string Condition { get; set; }
    }
}
