using Infrastructure.DataContract.Message;
using Pharmacy.DataContract.Message.Workflow;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Workflow
{
    /// <summary>
    /// Données contractuelles pour gérer le contexte de création de note
    /// </summary>
    [DataContract]
    public class WorkflowStartNoteContextDataContract : BaseRequest
    {
        /// <summary>
        /// Notes livrée au workflow
        /// </summary>
        [DataMember]
        public WorkflowNoteCompositeParameter Note { get; set; }
    }
}
