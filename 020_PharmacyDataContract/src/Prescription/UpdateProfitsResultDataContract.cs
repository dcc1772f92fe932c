using System;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Prescription
{
    /// <summary>
    /// Data contract: results of update profit
    /// </summary>
    [DataContract]
    public class UpdateProfitsResultDataContract
    {
        /// <summary>
        /// Count
        /// </summary>
        [DataMember]
        public Int32 Count { get; set; }

        /// <summary>
        /// Transaction UniqueId
        /// </summary>
        [DataMember]
        public Guid TransactionUniqueId { get; set; }
    }
}
