/*
 * Serializable yes-or-no answer saying whether something is included in DUR.
 */
using System.Runtime.Serialization;
using Infrastructure.DataContract;

namespace Pharmacy.DataContract.DUR
{
    [DataContract]
    public class IsIncludedInDURDataContract : DataContractBase
    {
        [DataMember]
        public bool IsIncluded { get; set; }
    }
}
