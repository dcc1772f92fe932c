/*
 * Serializable request carrying a prescription unique id, a prescription service unique id, an
 * optional trace number, a service date, an adjudicator agreement type and a coverage status id.
 */
namespace Pharmacy.DataContract.Claim
{
    using Infrastructure.DataContract.Enum;
    using System;
    using System.Runtime.Serialization;

    [DataContract]
    public class GetHaveClaimTransactionDataContract
    {
        [DataMember]
        public Guid PrescriptionUniqueId { get; set; }
        [DataMember]
        public Guid PrescriptionServiceUniqueId { get; set; }
        /// <summary>
        /// Only TraceNumber is nullable; the Guids, the date and the id fall back to their type
        /// defaults when unset.
        /// </summary>
        [DataMember]
        public int? TraceNumber { get; set; }
        [DataMember]
        public DateTime ServiceDate { get; set; }
        [DataMember]
        public AdjudicatorAgreementType AdjudicatorType { get; set; }
        [DataMember]
        public long CoverageStatusId { get; set; }
    }
}
