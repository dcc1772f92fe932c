/*
 * Records one transaction's source, name, serialized details, start time, timeout flag and
 * optional completion time.
 */
using System;
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.USS
{
    [DataContract]
    public class TransactionContextDataContract : DataContractBase
    {
        [DataMember]
        public string Source { get; set; }

        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public string SerializedDetail { get; set; }

        [DataMember]
        public bool HasTimeout { get; set; }

        [DataMember]
        public DateTime Timestamp { get; set; }

        /// <summary>
        /// This stays null while the transaction is not completed.
        /// </summary>
        [DataMember]
        public DateTime? CompletedAt { get; set; }
    }
}
