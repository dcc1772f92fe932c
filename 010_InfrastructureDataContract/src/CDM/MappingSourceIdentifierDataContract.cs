/*
 * Identifies a mapping source by numeric id, unique id or code, with an optional preference flag.
 * Every member is nullable, so any of them can be left out.
 */
namespace Infrastructure.DataContract.CDM
{
    using Infrastructure.DataContract.Resources.CDM;
    using System;
    using System.Runtime.Serialization;

    [DataContract]
    public class MappingSourceIdentifierDataContract
    {
        [DataMember]
        public bool? Preferred { get; set; }

        [DataMember]
        public long? SourceId { get; set; }

        [DataMember]
        public Guid? SourceUniqueId { get; set; }

        [DataMember]
        public string SourceCode { get; set; }
    }
}
