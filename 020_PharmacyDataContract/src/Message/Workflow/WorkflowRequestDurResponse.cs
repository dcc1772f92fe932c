/*
 * Serializable response whose payload is a DUR contract; it adds no members.
 */
using System.Runtime.Serialization;
using Infrastructure.DataContract.Message;
using Pharmacy.DataContract.DUR;

namespace Pharmacy.DataContract.Message.Workflow
{
    [DataContract]
    public class WorkflowRequestDurResponse : Response<DURDataContract>
    {
    }
}
