/*
 * Request that selects mapping identifiers by mapping type, source type and source version, plus
 * the IncludeAdditionalReversedStatic flag.
 */
namespace Infrastructure.DataContract.CDM
{
    using Infrastructure.DataContract.CDM;
    using Infrastructure.DataContract.Enum;
    using System.ComponentModel.DataAnnotations;
    using System.Runtime.Serialization;

    [DataContract]
    public class ReadAllMappingIdentifiersDataContract
    {
        [DataMember]
        public MappingType MappingType { get; set; }

        [DataMember]
        public MappingSourceType SourceType { get; set; }

        [DataMember]
        public MappingSourceVersion SourceVersion { get; set; }

        /// <summary>
        /// A plain bool, so an omitted value deserializes as false.
        /// </summary>
        [DataMember]
        public bool IncludeAdditionalReversedStatic { get; set; }
    }
}
