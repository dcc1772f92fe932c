using Infrastructure.DataContract;
using Infrastructure.DataContract.ExternalSystem.Enum;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Support
{
    /// <summary>
    /// Represents the claim transaction difference.
    /// </summary>
    [DataContract]
    public class ClaimTransactionDifferenceDetailDataContract : DataContractBase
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
        /// Gets or sets the date.
        /// </summary>
        /// <value>
        /// The date.
        /// </value>
        [DataMember]
        public DateTime Date { get; set; }

        /// <summary>
        /// Gets or sets the ThirdParty.
        /// </summary>
        /// <value>
        /// The ThirdParty.
        /// </value>
        [DataMember]
        public string ThirdParty { get; set; }

        /// <summary>
        /// Gets or sets the operation.
        /// </summary>
        /// <value>
        /// The operation.
        /// </value>
        [DataMember]
        public string Operation { get; set; }

        /// <summary>
        /// Gets or sets the total cost.
        /// </summary>
        /// <value>
        /// The total cost.
        /// </value>
        [DataMember]
        public decimal TotalCost { get; set; }

        /// <summary>
        /// Gets or sets the plan pay.
        /// </summary>
        /// <value>
        /// The plan pay.
        /// </value>
        [DataMember]
        public decimal PlanPay { get; set; }

        #endregion
    }

    /// <summary>
    /// Represents the claim transaction difference parameter.
    /// </summary>
    [DataContract]
    public class ClaimTransactionDifferenceDetailParamDataContract:DataContractBase
    {
        #region Constructor
        /// <summary>
        /// Both numbers default to 0, so the parameterless form builds a parameter with zero Rx and
        /// transaction numbers.
        /// </summary>
        public ClaimTransactionDifferenceDetailParamDataContract(long rxNumber=0 , long txNumber=0)        
        {
            this.RxNumber = rxNumber;
            this.TxNumber = txNumber;
        }

        #endregion

        #region Public Properties
        /// <summary>
        /// Gets or sets the tx number.
        /// </summary>
        /// <value>
        /// The tx number.
        /// </value>
        [DataMember]
        public long TxNumber { get; set; }

        /// <summary>
        /// Gets or sets the rx number.
        /// </summary>
        /// <value>
        /// The rx number.
        /// </value>
        [DataMember]
        public long RxNumber { get; set; }
        #endregion

    }

    /// <summary>
    /// Represents an collection of <see cref="ClaimTransactionDifferenceDetailDataContract"/>.
    /// </summary>
    [DataContract]
    public class ClaimTransactionDifferenceDetailsDataContract : DataContractBase, IEnumerable<ClaimTransactionDifferenceDetailDataContract>
    {
        #region Constructor
        /// <summary>
        /// Initializes a new instance of the <see cref="ClaimTransactionDifferenceDetailsDataContract"/> class.
        /// </summary>
        /// <param name="dataContracts">The <see cref="ClaimTransactionDifferenceDetailDataContract"/>.</param>
        public ClaimTransactionDifferenceDetailsDataContract(IEnumerable<ClaimTransactionDifferenceDetailDataContract> dataContracts)
        {
            // The input is copied into a new list, so later changes to the source sequence do not
            // affect this collection. A null argument throws.
            this.Collection = new List<ClaimTransactionDifferenceDetailDataContract>(dataContracts);
        }

        /// <summary>
        /// Initializes a new, empty instance of the <see cref="ClaimTransactionDifferenceDetailsDataContract"/> class.
        /// </summary>
        public ClaimTransactionDifferenceDetailsDataContract()
        {
            this.Collection = new List<ClaimTransactionDifferenceDetailDataContract>();
        }
                
        #endregion
        #region Public Methods

        /// <summary>
        /// Adds the specified item to the collection.
        /// </summary>
        /// <param name="item">The item.</param>
        public void Add(ClaimTransactionDifferenceDetailDataContract item)
        {
            this.Collection.Add(item);
        }

        /// <summary>
        /// Enumeration goes through Collection, so replacing the setter value with null makes
        /// enumeration throw.
        /// </summary>
        public IEnumerator<ClaimTransactionDifferenceDetailDataContract> GetEnumerator()
        {
            return this.Collection.GetEnumerator();
        }

        /// <summary>
        /// Returns an enumerator that iterates through a collection.
        /// </summary>
        /// <returns>
        /// An <see cref="T:System.Collections.IEnumerator"/> object that can be used to iterate through the collection.
        /// </returns>
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            // The non-generic enumerator must return the same sequence as the generic one, which
            // is why both read Collection.
            return this.Collection.GetEnumerator();
        }
        
        #endregion

        #region Public Properties        
        /// <summary>
        /// Gets or sets the allow adjustment.
        /// </summary>
        /// <value>
        /// The allow adjustment.
        /// </value>
        [DataMember]
        public bool AllowAdjustment { get; set; }
                
        /// <summary>
        /// Gets the collection.
        /// </summary>
        /// <value>
        /// The collection.
        /// </value>
        [DataMember]
        public IList<ClaimTransactionDifferenceDetailDataContract> Collection { get; set; }
        #endregion
    }    
}
