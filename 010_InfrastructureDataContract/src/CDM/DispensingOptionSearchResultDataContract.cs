/*
 * Serializable search result for a dispensing option, carrying its name, its DispensingOptionType,
 * a LinkToAdvisorTherapeutic flag and the full DispensingOptionDataContract it refers to.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using Infrastructure.DataContract.Enum;

namespace Infrastructure.DataContract.CDM
{
    public class DispensingOptionSearchResultDataContract: DataContractBase
    {
        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public bool LinkToAdvisorTherapeutic { get; set; }

        [DataMember]
        public DispensingOptionType Type { get; set; }

        [DataMember]
        public DispensingOptionDataContract DispensingOption { get; set; }

    }
}
