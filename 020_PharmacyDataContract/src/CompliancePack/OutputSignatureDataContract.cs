using Infrastructure.DataContract;
using Infrastructure.DataContract.Enum;
using System;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.CompliancePack
{
    /// <summary>
    /// One signature on an output or an output detail: which step, by whom, when, and why.
    /// </summary>
    [DataContract]
    public class OutputSignatureDataContract : DataContractBase
    {
        #region data

        [DataMember]
        public OutputStatus Type { get; set; }

        [DataMember]
        public string UserFullName { get; set; }

        [DataMember]
        public DateTime? Date { get; set; }

        /// <summary>
        /// Null when the step needs no reason.
        /// </summary>
        [DataMember]
        public OutputSignatureReasonDataContract Reason { get; set; }

        #endregion data
    }

    /// <summary>
    /// Reason of a signature, with the user's comment.
    /// </summary>
    [DataContract]
    public class OutputSignatureReasonDataContract
    {
        [DataMember]
        public OutputSignatureReasonType Reason { get; set; }

        [DataMember]
        public string Comment { get; set; }
    }
}
