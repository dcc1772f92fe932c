/*
 * Returns the tenant id and workstation unique id of the current global context.
 */
using System;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Common
{
    public class ReadGlobalContextResultDataContract
    {
        [DataMember]
        public int TenantId { get; set; }

        [DataMember]
        public Guid WorkstationUniqueId { get; set; }
    }
}
