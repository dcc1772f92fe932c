using Infrastructure.DataContract.Message;
using Infrastructure.DataContract.Workflow;
using Pharmacy.DataContract.Prescription;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Workflow
{
    /// <summary>
    /// Représente le format d'échange contenant les données brutes de la requête à lancer
    /// </summary>
    [DataContract, KnownType(typeof(Patient.PatientDataContract)), KnownType(typeof(WorkflowMessage))]
    public class WorkflowRequestDataContract : WorkflowInstanceDataContract
    {
        /// <summary>
        /// Constructeur
        /// </summary>
        public WorkflowRequestDataContract()
        {
        }

        /// <summary>
        /// Constructeur
        /// </summary>
        /// <param name="workflowIdentifier"></param>
        public WorkflowRequestDataContract(WorkflowIdentifier workflowIdentifier) : base(workflowIdentifier)
        {
        }

        /// <summary>
        /// Version des données du contexte
        /// </summary>
        [DataMember]
        public StashVersion Version { get; set; }

        /// <summary>
        /// Représente les données reçues du workflow appelé
        /// </summary>
        [DataMember]
        public object DefaultValue { get; set; }
    }
}
