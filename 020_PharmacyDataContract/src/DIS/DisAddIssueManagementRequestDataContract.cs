/*
 * Request contract for adding a managed issue in DIS, sent with the patient request data, that
 * pairs a prescription with the issue record being managed.
 */
using System.Runtime.Serialization;
using Infrastructure.DataContract.DIS;
using Pharmacy.DataContract.Prescription;

namespace Pharmacy.DataContract.DIS
{
    [DataContract]
    public class DisAddIssueManagementRequestDataContract : DisPatientRequestDataContract
    {
        [DataMember]
        public PrescriptionServiceDataContract Prescription { get; set; }

        [DataMember]
        public DisIssueManagementDataContract ManagedIssue { get; set; }
    }
}
