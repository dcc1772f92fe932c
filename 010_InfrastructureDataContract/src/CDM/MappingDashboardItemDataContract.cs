using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.Enum;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.CDM
{
    /// <summary>
    /// Mapping dashboard detail contract that represents a section for particular mapping type.
    /// </summary>
    public class MappingDashboardItemDataContract
    {
        /// <summary>
        /// Gets or sets the type of the mapping.
        /// </summary>
        /// <value>
        /// The type of the mapping.
        /// </value>
        [DataMember(IsRequired = true)]
        [StandardImportField]
        public MappingType MappingType { get; set; }

        /// <summary>
        /// Gets or sets the mapping dashboard item status.
        /// </summary>
        /// <value>
        /// The mapping dashboard item status.
        /// </value>
        [DataMember(IsRequired = true)]
        public List<MappingDashboardItemStatusDataContract> MappingDashboardItemStatus { get; set; }
    }
}
