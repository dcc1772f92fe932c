using System.Runtime.Serialization;

namespace Infrastructure.DataContract.CDM
{
    /// <summary>
    /// Used to read all mapping
    /// </summary>
    [DataContract]
    public class ReadMappingIdentifiersDataContract : ReadAllMappingIdentifiersDataContract
    {
        /// <summary>
        /// MappingSourceIdentifier
        /// </summary>
        [DataMember]
        public MappingSourceIdentifierDataContract MappingSourceIdentifier { get; set; }
    }
}
