/*
 * Serializes as a plain collection of DeviceDataContract items, with no members of its own.
 */
namespace Infrastructure.DataContract.CDM
{
    using Infrastructure.DataContract.Resources.CDM;
    using System.Collections.Generic;
    using System.Runtime.Serialization;

    [CollectionDataContract]
    public class DevicesDataContract : List<DeviceDataContract>
    { }
}
