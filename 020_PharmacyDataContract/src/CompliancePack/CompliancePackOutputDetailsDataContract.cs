/*
 * Groups one output, keyed by OutputUniqueId, with its signatures and its detail summaries so they
 * travel together in a single serialized object.
 */
using System;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.CompliancePack
{
    [DataContract]
    public class CompliancePackOutputDetailsDataContract
    {
        [DataMember]
        public Guid OutputUniqueId { get; set; }

        [DataMember]
        public OutputDataContract Output { get; set; }

        [DataMember]
        public OutputSignatureDataContract[] OutputSignatures { get; set; }

        [DataMember]
        public OutputDetailSummaryDataContract[] OutputDetailSummaries { get; set; }
    }
}
