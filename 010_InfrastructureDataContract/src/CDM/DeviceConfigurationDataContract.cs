using System.Runtime.Serialization;
using Infrastructure.DataContract.Enum;

namespace Infrastructure.DataContract.CDM
{
    /// <summary>
    /// The value that one device gives to one device parameter (address, port, folder...).
    /// </summary>
    [DataContract]
    public class DeviceConfigurationDataContract : CdmDataContractBase
    {
        /// <summary>
        /// Stored as the value of a parameter that was deliberately left empty; readers treat it as
        /// no value.
        /// </summary>
        public const string EmptyValue = "[EMPTY]";

        [DataMember]
        public DeviceParameterDataContract DeviceParameter { get; set; }

        [DataMember]
        public string Value { get; set; }
    }

    /// <summary>
    /// A parameter that a device can be configured with.
    /// </summary>
    [DataContract]
    public class DeviceParameterDataContract : CdmDataContractBase
    {
        [DataMember]
        public DeviceParameterProperty Property { get; set; }
    }

    /// <summary>
    /// Criteria of a device parameter read.
    /// </summary>
    [DataContract]
    public class DeviceParameterReadDataContract
    {
    }
}
