/*
 * A single row of medical condition search results, giving the name, a link-to-advisor-therapeutic
 * flag and the result type.
 */
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.CDM
{
    public class MedicalConditionSearchResultDataContract : DataContractBase
    {
        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public bool LinkToAdvisorTherapeutic { get; set; }

        [DataMember]
        public EnumMedicalConditionSearchResultType Type { get; set; }
    }
}
