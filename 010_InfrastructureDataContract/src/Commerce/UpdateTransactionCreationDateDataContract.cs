/*
 * Names one transaction, by key, whose creation date is to be updated.
 */
using System;
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.Commerce
{
    [DataContract]
    public class UpdateTransactionCreationDateDataContract
    {
        [DataMember]
        public Guid TransactionUniqueId { get; set; }

    }
}
