/*
 * One recorded change to a transaction value. It names which transaction and value changed, the
 * value's kind, the old and new values as strings, and optionally when the change was made and by
 * whom. Unlike most contracts here, it derives from DataContractBase.
 */
using System;
using System.Runtime.Serialization;
using Infrastructure.DataContract.Enum;

namespace Infrastructure.DataContract.Commerce
{
    [DataContract]
    public class ProfitUpdateHistoryDataContract : DataContractBase
    {
        [DataMember]
        public Guid TransactionUniqueId { get; set; }

        [DataMember]
        public Guid ValueUniqueId { get; set; }

        [DataMember]
        public ProfitUpdateValueType ValueType { get; set; }

        [DataMember]
        public string OriginalValue { get; set; }

        [DataMember]
        public string NewValue { get; set; }

        [DataMember]
        public DateTime? ModificationDate { get; set; }

        [DataMember]
        public Guid? ModificationUserUniqueId { get; set; }
    }
}
