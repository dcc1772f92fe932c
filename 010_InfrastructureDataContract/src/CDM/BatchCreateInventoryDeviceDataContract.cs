/*
 * Carries a batch request: a list of DIN strings, the target device's id and a flag to clear
 * existing results.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.CDM
{
    [DataContract]
    public class BatchCreateInventoryDeviceDataContract
    {
        [DataMember]
        public List<string> DinList { get; set; }

        [DataMember]
        public Guid DeviceUniqueId { get; set; }

        [DataMember]
        public bool ClearExistingResults { get; set; }
    }
}
