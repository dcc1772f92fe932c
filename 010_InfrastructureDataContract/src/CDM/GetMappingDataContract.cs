/*
 * Describes a mapping lookup: the mapping type, source type and source version, plus three
 * alternative source identifiers (unique id, numeric id, code) that share one validation group.
 * Clone returns a field-by-field copy, and ReadMappingDataContract derives from this class to add
 * status and filter criteria.
 */
using System;
using System.Runtime.Serialization;
using Infrastructure.DataContract.Enum;
using Infrastructure.DataContract.Resources.CDM;
using Infrastructure.DataContract.Validator;

namespace Infrastructure.DataContract.CDM
{
    [DataContract]
    public class GetMappingDataContract : DataContractBase, ICloneable
    {
        [DataMember]
        public MappingType MappingType { get; set; }

        [DataMember]
        public MappingSourceType SourceType { get; set; }

        [DataMember]
        public MappingSourceVersion SourceVersion { get; set; }

        /// <summary>
        /// SourceUniqueId, SourceId and SourceCode all carry GroupId 1 and the same
        /// OneSourceFieldRequired message; only SourceCode sets AcceptEmptyValue.
        /// </summary>
        [DataMember]
        [MultipleFieldNotNull(GroupId = 1, ErrorMessageResourceType = typeof(ReadMappingDataContractRes), ErrorMessageResourceName = "OneSourceFieldRequired")]
        public Guid? SourceUniqueId { get; set; }

        [DataMember]
        [MultipleFieldNotNull(GroupId = 1, ErrorMessageResourceType = typeof(ReadMappingDataContractRes), ErrorMessageResourceName = "OneSourceFieldRequired")]
        public long? SourceId { get; set; }

        [DataMember]
        [MultipleFieldNotNull(GroupId = 1, AcceptEmptyValue = true, ErrorMessageResourceType = typeof(ReadMappingDataContractRes), ErrorMessageResourceName = "OneSourceFieldRequired")]
        public string SourceCode { get; set; }


        /// <summary>
        /// Copies Id and UniqueId from the base along with every property declared here; the values
        /// are nullable structs, enums and a string, so the copy shares no mutable object with the
        /// original.
        /// </summary>
        public object Clone()
        {
            var lo_Clone = new GetMappingDataContract
            {
                Id = Id,
                UniqueId = UniqueId,
                MappingType = MappingType,
                SourceType = SourceType,
                SourceVersion = SourceVersion,
                SourceUniqueId = SourceUniqueId,
                SourceId = SourceId,
                SourceCode = SourceCode
            };
            return lo_Clone;
        }
    }
}
