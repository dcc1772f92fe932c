/*
 * One transaction in the answer to a creation-date request. It holds the Rx and Tx numbers,
 * service and creation dates, transaction key, operation, total, acquisition cost and profit. It
 * also holds the original and new values and the optional time and user of a modification.
 */
using System;
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.Commerce
{
    [DataContract]
    public class ReadTransactionCreationDatesResultDataContract
    {
        [DataMember]
        public long RxNumber { get; set; }

        [DataMember]
        public long TxNumber { get; set; }

        [DataMember]
        public DateTime ServiceDate { get; set; }

        [DataMember]
        public Guid TransactionUniqueId { get; set; }

        [DataMember]
        public string Operation { get; set; }

        [DataMember]
        public decimal Total { get; set; }

        [DataMember]
        public decimal AcquisitionCost { get; set; }

        [DataMember]
        public decimal Profit { get; set; }

        [DataMember]
        public DateTime CreationDate { get; set; }

        [DataMember]
        public string OriginalValue { get; set; }

        [DataMember]
        public string NewValue { get; set; }

        /// <summary>
        /// Nullable, so a row may carry no modification time or user.
        /// </summary>
        [DataMember]
        public DateTime? ModificationDate { get; set; }

        [DataMember]
        public Guid? ModificationUserUniqueId { get; set; }
    }
}
