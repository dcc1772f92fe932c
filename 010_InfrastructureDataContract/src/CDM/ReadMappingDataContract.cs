/*
 * Extends the mapping lookup with a status list, a status-specific flag, a text filter and its
 * filter type, and supplies its own Clone.
 */
using System.Runtime.Serialization;
using System.Collections.Generic;
using Infrastructure.DataContract.Enum;
using System;
using Infrastructure.DataContract.Resources.CDM;

namespace Infrastructure.DataContract.CDM
{
    [DataContract]
    public class ReadMappingDataContract : GetMappingDataContract, ICloneable
    {
        [DataMember]
        public List<MappingStatus> Statuses { get; set; }

        [DataMember]
        public bool IsStatusSpecific { get; set; }

        [DataMember]
        public string Filter { get; set; }

        [DataMember]
        public MappingFilterType MappingFilterType { get; set; }

        /// <summary>
        /// The new modifier hides the base Clone, and re-listing ICloneable maps the interface to
        /// this method; a call through a GetMappingDataContract reference still runs the base
        /// version and returns a GetMappingDataContract without these extra fields.
        /// </summary>
        public new object Clone()
        {
            // Statuses is copied into a fresh list, so adding or removing statuses on the clone
            // leaves the original's list alone; a null list stays null.
            List<MappingStatus> loStatuses = null;
            if (Statuses != null)
            {
                loStatuses = new List<MappingStatus>();
                loStatuses.AddRange(Statuses);
            }

            var lo_Clone = new ReadMappingDataContract
            {
                Id = Id,
                UniqueId = UniqueId,
                MappingType = MappingType,
                SourceType = SourceType,
                SourceVersion = SourceVersion,
                SourceUniqueId = SourceUniqueId,
                SourceId = SourceId,
                SourceCode = SourceCode,
                Statuses = loStatuses,
                IsStatusSpecific = IsStatusSpecific,
                Filter = Filter,
                MappingFilterType = MappingFilterType
            };
            return lo_Clone;
        }
    }
}
