/*
 * Pairs a TorsaTroTransactionCategory with an int count and derives from no base contract.
 */
using System.Runtime.Serialization;


namespace Pharmacy.DataContract.TorsaTro
{
    [DataContract]
    public class TorsaTroPendingTransactionNotificationDataContract
    {
        [DataMember]
        public TorsaTroTransactionCategory Category { get; set; }

        [DataMember]
        public int Count { get; set; }
    }
}
