/*
 * Criteria for reading packs: an optional product id, a set of pack ids, an optional coverage
 * date, two boolean filters and a UPC filter string, all serialized as data members.
 */
using System;
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.CDM
{
    [DataContract]
    public class ReadPackByCriteriaDataContract
    {
        [DataMember]
        public Guid? ProductUniqueId { get; set; }

        [DataMember] 
        public Guid[] PackUniques { get; set; }

        [DataMember]
        public DateTime? CoverageDate { get; set; }

        [DataMember]
        public bool FilterByActive { get; set; }

        [DataMember]
        public bool FilterByHasPrescriptionUnit { get; set; }

        [DataMember]
        public string UpcFilter { get; set; }
    }
}
