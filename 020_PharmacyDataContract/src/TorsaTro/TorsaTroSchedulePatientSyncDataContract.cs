/*
 * Sync scheduling settings: an int BatchSize and a SyncDateLimit DateTime, on top of the base
 * contract fields.
 */
using Infrastructure.DataContract;
using Infrastructure.DataContract.ExternalSystem.Enum;
using System;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.TorsaTro
{
    [DataContract]
    public class TorsaTroSchedulePatientSyncDataContract : DataContractBase
    {
        [DataMember]
        public int BatchSize { get; set; }

        [DataMember]
        public DateTime SyncDateLimit { get; set; }
    }
}
