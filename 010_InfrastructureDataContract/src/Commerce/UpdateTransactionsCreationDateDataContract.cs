/*
 * Batch form of UpdateTransactionCreationDateDataContract. Transactions is not initialized here,
 * so it stays null unless set.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.Commerce
{
    [DataContract]
    public class UpdateTransactionsCreationDateDataContract
    {
        [DataMember]
        public List<UpdateTransactionCreationDateDataContract> Transactions { get; set; }
    }
}
