/*
 * Request for transaction history in a time range, narrowed by Rx and Tx numbers. Both times are
 * marked UtcDateValidator.
 */
using System;
using System.Runtime.Serialization;
using Infrastructure.DataContract.Validator;

namespace Infrastructure.DataContract.Commerce
{
    public class ReadTransactionHistoryDataContract : ICloneable
    {
        [DataMember]
        [UtcDateValidator]
        public DateTime StartDateTime { get; set; }

        [DataMember]
        [UtcDateValidator]
        public DateTime EndDateTime { get; set; }

        [DataMember]
        public long RxNumber { get; set; }

        [DataMember]
        public long TxNumber { get; set; }

        /// <summary>
        /// Copies all four properties into a new instance. They are value types, so the copy shares
        /// no state with the source. Callers must cast the returned object.
        /// </summary>
        public object Clone()
        {
            return new ReadTransactionHistoryDataContract
            {
                StartDateTime = StartDateTime,
                EndDateTime = EndDateTime,
                RxNumber = RxNumber,
                TxNumber = TxNumber
            };
        }
    }
}
