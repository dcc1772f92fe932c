/*
 * Request naming, by key, the transaction whose profits are to be updated.
 */
using System;
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.Commerce
{
    [DataContract]
    public class UpdateProfitsDataContract
    {
        [DataMember]
        public Guid TransactionUniqueId { get; set; }
    }
}
