/*
 * Request for a mapping dashboard, filtered by mapping type, source type and source version.
 */
namespace Infrastructure.DataContract.CDM
{
    using Infrastructure.DataContract.Enum;
    using System.Runtime.Serialization;

    [DataContract]
    public class ReadMappingDashboardDataContract
    {
        [DataMember]
        public MappingType MappingType { get; set; }

        [DataMember]
        public MappingSourceType SourceType { get; set; }

        [DataMember]
        public MappingSourceVersion SourceVersion { get; set; }

        /// <summary>
        /// An omitted value deserializes as false.
        /// </summary>
        [DataMember]
        public bool ShowAllMappings { get; set; }
    }
}
