/*
 * Request to unlock a work order; its two members match the try-lock request exactly.
 */
using System;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Transaction
{
    [DataContract]
    public class UnlockWorkOrderRequestDataContract
    {
        [DataMember]
        public Guid WorkOrderUniqueId { get; set; }

        [DataMember]
        public Guid LockOwner { get; set; }
    }
}
