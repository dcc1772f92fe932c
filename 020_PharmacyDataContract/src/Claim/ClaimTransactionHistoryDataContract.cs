/*
 * Records one change to a claim transaction: what kind of value changed, its old and new values as
 * text, and the user who changed it.
 */
using Infrastructure.DataContract;
using System;
using System.Runtime.Serialization;
using Infrastructure.DataContract.Enum;

namespace Pharmacy.DataContract.Claim
{
    [DataContract]
    public class ClaimTransactionHistoryDataContract : DataContractBase
    {
        [DataMember]
        public ClaimTransactionHistoryType ValueType { get; set; }

        [DataMember]
        public string OriginalValue { get; set; }

        [DataMember]
        public string NewValue { get; set; }

        [DataMember]
        public Guid UserUniqueId { get; set; }
    }

}
