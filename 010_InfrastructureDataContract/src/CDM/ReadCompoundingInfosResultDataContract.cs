/*
 * Holds compounding information as four lists of contracts: compounding types, compounding
 * details, special considerations and special programs. These mirror in kind the four Guid lists
 * of ReadCompoundingInfosDataContract.
 */
using Infrastructure.DataContract.CDM;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.CDM
{
    [DataContract]
    public class ReadCompoundingInfosResultDataContract
    {
        [DataMember]
        public List<CompoundingTypeDataContract> CompoundingTypesDataContract { get; set; }

        [DataMember]
        public List<CompoundingDetailDataContract> CompoundingDetailsDataContract { get; set; }

        [DataMember]
        public List<SpecialConsiderationDataContract> SpecialConsiderationsDataContract { get; set; }

        [DataMember]
        public List<SpecialProgramDataContract> SpecialProgramsDataContract { get; set; }

    }
}
