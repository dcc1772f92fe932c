using System;
using Infrastructure.DataContract.CDM.Enum;
using System.Runtime.Serialization;
using Infrastructure.DataContract.Enum;

namespace Infrastructure.DataContract.CDM
{
    /// <summary>
    /// The DEvice Read Param Data Contract
    /// </summary>
    [DataContract]
    public class DeviceReadParamDataContract : DataContractBase
    {
        /// <summary>
        /// Gets or sets the WorkstationUniqueId Param
        /// </summary>
        [DataMember]
        public Guid? WorkstationUniqueId { get; set; }

        /// <summary>
        /// Gets or sets the DeviceType Param
        /// </summary>
        [DataMember]
        public DeviceType[] DeviceTypes { get; set; }

        /// <summary>
        /// Gets or sets the PackUniqueId Param
        /// </summary>
        [DataMember]
        public Guid? PackUniqueId { get; set; }

        /// <summary>
        /// Gets or sets the DeviceParameterProperty Param
        /// </summary>
        [DataMember]
        public DeviceParameterProperty? DeviceParameterProperty { get; set; }

        /// <summary>
        /// Gets or sets the DeviceAgentUniqueId Param: the devices of this agent only
        /// </summary>
        [DataMember]
        public Guid? DeviceAgentUniqueId { get; set; }
    }
}
