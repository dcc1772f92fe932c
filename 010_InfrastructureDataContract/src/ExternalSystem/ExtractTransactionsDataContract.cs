using System;
using System.Runtime.Serialization;

namespace Infrastructure.DataContract.ExternalSystem
{
    /// <summary>
    /// Extraction of transactions
    /// </summary>
    [DataContract]
    public class ExtractTransactionsDataContract : ExtractPharmacyDataContract
    {
        /// <summary>
        /// Gets or sets date
        /// </summary>
        [DataMember]
        public DateTime Date { get; set; }
    }
}
