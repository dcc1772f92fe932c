/*
 * Request that names a device by unique id and lists the device parameter properties to read. The
 * array may arrive null or empty.
 */
using Infrastructure.DataContract.Enum;
using System;
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.CDM
{
    [DataContract]
    public class ReadDeviceConfigurationByPropertyDataContract
    {
        [DataMember]
        public DeviceParameterProperty[] Properties { get; set; }

        [DataMember]
        public Guid DeviceUniqueId { get; set; }
    }
}
