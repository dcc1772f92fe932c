/*
 * Adds nothing to the consultation note query and only gives it another contract name.
 */
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Message.Workflow
{
    [DataContract]
    public class WorkflowStartConsultationNoteContextDataContract : ConsultationNoteCompositeQuery
    {
    }
}
