/*
 * Requests compounding information as four independent lists of Guids: compound types, compound
 * details, special considerations and special programs. A list left unset stays null after
 * deserialization.
 */
using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.CDM;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.CDM
{
    [DataContract]
    public class ReadCompoundingInfosDataContract
    {
        [DataMember]
        public List<Guid> CompoundTypeUniqueIds { get; set; }

        [DataMember]
        public List<Guid> CompoundDetailUniqueIds { get; set; }

        [DataMember]
        public List<Guid> SpecialConsiderationUniqueIds { get; set; }

        [DataMember]
        public List<Guid> SpecialProgramUniqueIds { get; set; }

    }
}
