using Pharmacy.DataContract.Message.Note;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Workflow
{       
    /// <summary>
    /// Données contractuelles pour gérer le contexte de création de note
    /// </summary>
    [DataContract]
    public class WorkflowStartMoveNoteContextDataContract : MoveNoteDetailRequest
    {
    }
}
