/*
 * Request that lists the reference unique ids and mapping statuses to match mapping targets
 * against. Either array may arrive null.
 */
namespace Infrastructure.DataContract.CDM
{
    using Infrastructure.DataContract.Enum;
    using System.Runtime.Serialization;

    [DataContract]
    public class ReadMappingTargetsByReferenceDataContract
    {
        [DataMember]
        public System.Guid[] ReferenceUniqueIds { get; set; }

        [DataMember]
        public MappingStatus[] MappingStatuses { get; set; }
    }
}
