/*
 * Serializable comparison result made of four arrays: summaries, differences, ids found only in
 * the compliance pack, and summaries found only in the patient profile.
 */
using System;
using System.Runtime.Serialization;
using Pharmacy.DataContract.CompliancePack;

namespace Pharmacy.DataContract.Prescription
{
    [DataContract]
    public class GetCompliancePackModificationsResultDataContract
    {
        [DataMember]
        public OutputDetailSummaryDataContract[] OutputDetailSummaries { get; set; }

        [DataMember]
        public OutputDetailDifferenceDataContract[] Differences { get; set; }

        /// <summary>
        /// Only unique ids are carried here, unlike InPatientProfileOnly, which holds full
        /// summaries; no array is initialized, so any may be null.
        /// </summary>
        [DataMember]
        public Guid[] OutputDetailUniqueIdsInCompliancePackOnly { get; set; }

        [DataMember]
        public OutputDetailSummaryDataContract[] InPatientProfileOnly { get; set; }
    }
}
