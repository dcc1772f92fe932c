/*
 * Serializable page of prescription service summaries that also carries per-category counts,
 * overall counts and an integer total. The class, the summaries and the counts carry UssIncluded
 * names, while the total counts and TotalCount have none.
 */
using Infrastructure.DataContract;
using Infrastructure.DataContract.Attributes;
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Enum;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Prescription
{
    [DataContract]
    [UssIncluded(Name = "PrescriptionServiceCompleteSummaryList")]
    public class PrescriptionServiceCompleteSummaryListDataContract : DataContractBase
    {
        #region Public Properties

        [DataMember]
        [UssIncluded(Name = "PrescriptionServiceSummaries")]
        public PrescriptionServiceSummaryDataContract[] PrescriptionServiceSummaries { get; set; }

        [DataMember]
        [UssIncluded(Name = "PrescriptionCounts")]
        public PrescriptionCountDataContract[] PrescriptionCounts { get; set; }

        /// <summary>
        /// Has no UssIncluded attribute, unlike the summaries and counts above.
        /// </summary>
        [DataMember]
        public PrescriptionCountDataContract[] PrescriptionTotalCounts { get; set; }

        [DataMember]
        public int TotalCount { get; set; }
        #endregion Public Properties

    }
}
