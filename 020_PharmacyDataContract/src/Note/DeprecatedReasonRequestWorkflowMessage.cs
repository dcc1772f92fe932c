/*
 * Serializable workflow message subtype that adds no members to WorkflowMessage.
 */
namespace Pharmacy.DataContract.Note
{
    using Infrastructure.DataContract.Workflow;
    using System.Runtime.Serialization;

    [DataContract]
    public class DeprecatedReasonRequestWorkflowMessage : WorkflowMessage
    {

    }
}
