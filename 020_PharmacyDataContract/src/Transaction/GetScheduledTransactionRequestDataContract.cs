using Infrastructure.DataContract;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Transaction
{
    /// <summary>
    /// Class GetScheduledTransactionRequestDataContract.
    /// </summary>
    [DataContract]
    public class GetScheduledTransactionRequestDataContract
    {
        /// <summary>
        /// Gets or sets the scheduled transaction.
        /// </summary>
        /// <value>The scheduled transaction.</value>
        [DataMember]
        public DataContractBase ScheduledTransaction { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether [include deleted].
        /// </summary>
        /// <value><c>true</c> if [include deleted]; otherwise, <c>false</c>.</value>
        [DataMember]
        public bool IncludeDeleted { get; set; }
    }
}
