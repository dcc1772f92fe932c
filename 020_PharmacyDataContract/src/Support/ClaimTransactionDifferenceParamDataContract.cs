using Infrastructure.DataContract;
using System;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Support
{
    /// <summary>
    /// Represents the claim transaction difference parameters.
    /// </summary>
    [DataContract]
    public class ClaimTransactionDifferenceParamDataContract:DataContractBase
    {
        #region Constructor
        /// <summary>
        /// The parameterless constructor leaves both dates at DateTime.MinValue.
        /// </summary>
        public ClaimTransactionDifferenceParamDataContract()
        { }

        /// <summary>
        /// The range is stored as given; nothing here checks that the start date is not after the
        /// end date.
        /// </summary>
        public ClaimTransactionDifferenceParamDataContract(DateTime startDate, DateTime endDate)        
        {
            this.StartDate = startDate;
            this.EndDate = endDate;
        }

        #endregion

        #region Public Properties
        /// <summary>
        /// Gets or sets the start date.
        /// </summary>
        /// <value>
        /// The start date.
        /// </value>
        [DataMember]
        public DateTime StartDate { get; set; }

        /// <summary>
        /// Gets or sets the end date.
        /// </summary>
        /// <value>
        /// The end date.
        /// </value>
        [DataMember]
        public DateTime EndDate { get; set; }

        /// <summary>
        /// Gets or sets the tx number.
        /// </summary>
        /// <value>
        /// The tx number.
        /// </value>
        [DataMember]
        public long TxNumber { get; set; }
        #endregion

    }
}
