/*
 * Request to try to lock one work order, pairing the work order id with a Guid naming the lock
 * owner.
 */
using System;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Transaction
{
    [DataContract]
    public class TryLockWorkOrderRequestDataContract
    {
        [DataMember]
        public Guid WorkOrderUniqueId { get; set; }

        [DataMember]
        public Guid LockOwner { get; set; }
    }
}
