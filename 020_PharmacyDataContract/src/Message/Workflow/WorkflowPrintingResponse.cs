/*
 * Serializable response whose payload is a single printing contract rather than a printing queue.
 */
using System.Runtime.Serialization;
using Infrastructure.DataContract.Message;
using Pharmacy.DataContract.Printing;

namespace Pharmacy.DataContract.Message.Workflow
{
    [DataContract]
    public class WorkflowPrintingResponse : Response<PrintingDataContract>
    {
    }
}
