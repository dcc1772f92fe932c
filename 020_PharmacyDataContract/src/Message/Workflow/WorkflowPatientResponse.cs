using System.Runtime.Serialization;
using Infrastructure.DataContract.Message;
using Pharmacy.DataContract.Patient;

namespace Pharmacy.DataContract.Message.Workflow
{
    /// <summary>
    /// Workflow response for a patient request
    /// </summary>
    [DataContract]
    public class WorkflowPatientResponse : Response<PatientDataContract>
    {
    }
}
