using Infrastructure.DataContract;
using Infrastructure.DataContract.ExternalSystem.Enum;
using System;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Support
{
    /// <summary>
    /// One row comparing a claim's total cost as held in the two systems, keyed by Rx and
    /// transaction number. OriginalSource is a raw Int16 while Source is typed, so the two need not
    /// agree in form.
    /// </summary>
    [DataContract]
    public class ClaimTransactionDifferenceDataContract : DataContractBase
    {
        #region Public Properties
        /// <summary>
        /// Gets or sets the source.
        /// </summary>
        /// <value>
        /// The source.
        /// </value>
        [DataMember]
        public ExternalSystems Source { get; set; }

        /// <summary>
        /// Gets or sets the original source.
        /// </summary>
        /// <value>
        /// The original source.
        /// </value>
        [DataMember]
        public Int16 OriginalSource { get; set; }

        /// <summary>
        /// Gets or sets the rx number.
        /// </summary>
        /// <value>
        /// The rx number.
        /// </value>
        [DataMember]
        public long RxNumber { get; set; }

        /// <summary>
        /// Gets or sets the tx number.
        /// </summary>
        /// <value>
        /// The tx number.
        /// </value>
        [DataMember]
        public long TxNumber { get; set; }

        /// <summary>
        /// Gets or sets the service date.
        /// </summary>
        /// <value>
        /// The service date.
        /// </value>
        [DataMember]
        public DateTime ServiceDate { get; set; }

        /// <summary>
        /// Gets or sets the Cyvivex total cost.
        /// </summary>
        /// <value>
        /// The Cyvivex total cost.
        /// </value>
        [DataMember]
        public decimal CyvivexTotalCost { get; set; }

        /// <summary>
        /// Gets or sets the commerce total cost.
        /// </summary>
        /// <value>
        /// The commerce total cost.
        /// </value>
        [DataMember]
        public decimal CommerceTotalCost { get; set; }

        /// <summary>
        /// Gets or sets the last name.
        /// </summary>
        /// <value>
        /// The last name.
        /// </value>
        [DataMember]
        public string LastName { get; set; }

        /// <summary>
        /// Gets or sets the first name.
        /// </summary>
        /// <value>
        /// The first name.
        /// </value>
        [DataMember]
        public string FirstName { get; set; }

        /// <summary>
        /// Gets or sets the tenant id.
        /// </summary>
        /// <value>
        /// The tenant id.
        /// </value>
        [DataMember]
        public Int16 TenantId { get; set; }
        #endregion

    }
}
