/*
 * Pairs a mapping source identifier with its target as one serializable record, both carried as
 * data members.
 */
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.CDM
{
    [DataContract]
    public class ApprovedMappingDataContract
    {
        [DataMember]
        public MappingSourceIdentifierDataContract Source { get; set; }

        [DataMember]
        public MappingTargetDataContract Target { get; set; }
    }
}
