/*
 * Prescription service summary that adds a serialized WorkflowType and a Description computed from
 * WorkflowType.GetString(). CopyFrom copies the base fields first and then WorkflowType, and Clone
 * builds a new instance through CopyFrom.
 */
using Infrastructure.DataContract.Workflow;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Prescription
{
    [DataContract]
    public class PlaceholderSummaryDataContract : PrescriptionServiceSummaryDataContract
    {
        [DataMember]
        public WorkflowType WorkflowType { get; set; }

        public string Description => WorkflowType.GetString();

        /// <summary>
        /// The source must not be null, because WorkflowType is read from it after the base copy.
        /// </summary>
        public void CopyFrom(PlaceholderSummaryDataContract prescriptionServiceSummary)
        {
            base.CopyFrom(prescriptionServiceSummary);
            WorkflowType = prescriptionServiceSummary.WorkflowType;
        }

        public override object Clone()
        {
            var prescriptionServiceSummary = new PlaceholderSummaryDataContract();
            prescriptionServiceSummary.CopyFrom(this);
            
            return prescriptionServiceSummary;
        }
    }
}
