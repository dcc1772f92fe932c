/*
 * Serializable response that carries a professional service contract as its payload and adds no
 * members.
 */
using System.Runtime.Serialization;
using Infrastructure.DataContract.Message;
using Pharmacy.DataContract.ProfessionalService;

namespace Pharmacy.DataContract.Message.Workflow
{
    [DataContract]
    public class WorkflowProfessionalServiceResponse : Response<ProfessionalServiceDataContract>
    {
    }
}
