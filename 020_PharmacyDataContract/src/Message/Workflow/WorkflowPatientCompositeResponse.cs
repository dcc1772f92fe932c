/*
 * Serializable response whose payload is a patient contract; it declares no members of its own.
 */
using System.Runtime.Serialization;
using Infrastructure.DataContract.Message;
using Pharmacy.DataContract.Patient;

namespace Pharmacy.DataContract.Message.Workflow
{
    [DataContract]
    public class WorkflowPatientCompositeResponse : Response<PatientDataContract>
    {
    }
}
