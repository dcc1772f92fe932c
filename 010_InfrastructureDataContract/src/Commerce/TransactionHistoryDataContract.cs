/*
 * One transaction in a history listing. It holds optional third-party, card and pharmacist keys,
 * and the total, COB, to-receive and received amounts. It also holds the Rx and Tx numbers, a
 * reversal flag, the service date and transaction time, the product's identity and an integer
 * claim status.
 */
using System;
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.Commerce
{
    [DataContract]
    public class TransactionHistoryDataContract
    {
        /// <summary>
        /// Nullable keys let a row carry no third party or card.
        /// </summary>
        [DataMember]
        public Guid? ThirdPartyUniqueId { get; set; }

        [DataMember]
        public Guid? CardUniqueId { get; set; }

        [DataMember]
        public decimal Total { get; set; }

        [DataMember]
        public decimal CobAmount { get; set; }

        [DataMember]
        public decimal AmountToReceive { get; set; }

        [DataMember]
        public decimal AmountReceived { get; set; }

        [DataMember]
        public long TxNumber { get; set; }

        [DataMember]
        public long RxNumber { get; set; }

        /// <summary>
        /// Marks a reversal row. Its amounts are held as given, with no sign change made here.
        /// </summary>
        [DataMember]
        public bool IsReversal { get; set; }

        [DataMember]
        public DateTime ServiceDate { get; set; }

        [DataMember]
        public DateTime TransactionDateTime { get; set; }

        [DataMember]
        public string ProductIdentifier { get; set; }

        [DataMember]
        public string ProductName { get; set; }

        [DataMember]
        public string ProductStrength { get; set; }

        [DataMember]
        public string ProductForm { get; set; }

        [DataMember]
        public Guid? PharmacistUniqueId { get; set; }

        [DataMember]
        public int ClaimStatus { get; set; }
    }
}
