/*
 * Serializable response whose payload is a printing queue contract, distinct from the single
 * printing contract response beside it.
 */
using System.Runtime.Serialization;
using Infrastructure.DataContract.Message;
using Pharmacy.DataContract.Printing;

namespace Pharmacy.DataContract.Message.Workflow
{
    [DataContract]
    public class WorkflowPrintResponse : Response<PrintingQueueDataContract>
    {
    }
}
