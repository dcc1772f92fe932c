/*
 * Request naming a Tx number and a user name for a service transaction date update.
 */
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.Commerce
{
    [DataContract]
    public class UpdateServiceTransactionDatesDataContract
    {
        [DataMember]
        public long TxNumber { get; set; }

        [DataMember]
        public string UserName { get; set; }

    }
}
