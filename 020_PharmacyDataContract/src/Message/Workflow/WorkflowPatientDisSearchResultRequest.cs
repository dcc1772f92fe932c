/*
 * Workflow request typed over a patient DIS search result, which also carries the search
 * parameters and two flags: whether the search was cancelled and whether patient link confirmation
 * mode is on.
 */
using System.Runtime.Serialization;
using Infrastructure.DataContract.Workflow;
using Pharmacy.DataContract.DIS;
using Pharmacy.DataContract.Patient;

namespace Pharmacy.DataContract.Message.Workflow
{
    [DataContract]
    public class WorkflowPatientDisSearchResultRequest : WorkflowBaseRequest<PatientDisSearchResultDataContract>
    {
        [DataMember]
        public PatientSearchParametersDataContract SearchParameters { get; set; }

        [DataMember]
        public bool IsSearchCancelled { get; set; }

        [DataMember]
        public bool IsPatientLinkConfirmationMode { get; set; }
    }
}
