/*
 * BaseRequest subclass with one serialized member, CopyPatient, a PatientDataContract sent along
 * with the request.
 */
using Infrastructure.DataContract;
using Infrastructure.DataContract.Message;
using Pharmacy.DataContract.Patient;

namespace Pharmacy.DataContract.Workflow
{
    // Context use to start the create patient Workflow
    [System.Runtime.Serialization.DataContractAttribute]
    public class WorkflowStartPatientContextDataContract : BaseRequest
    {
        [System.Runtime.Serialization.DataMemberAttribute]
        public PatientDataContract CopyPatient { get; set; }
    }
}
