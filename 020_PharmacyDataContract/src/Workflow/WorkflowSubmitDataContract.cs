using Infrastructure.DataContract.Workflow;
using Pharmacy.DataContract.Common;
using Pharmacy.DataContract.Message.Workflow;
using System;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Workflow
{
    /// <summary>
    /// Représente le format d'échange contenant les données du contexte du workflow
    /// </summary>
    [DataContract, KnownType(typeof(DirtyFlagCollectionDataContract)), KnownType(typeof(Patient.PatientDataContract)), KnownType(typeof(Prescription.PrescriptionServiceDataContract)), KnownType(typeof(Guid)), KnownType(typeof(WorkflowNoteCompositeParameter)), KnownType(typeof(Prescription.TransferDataContract)), KnownType(typeof(WorkflowTransferPrescriptionContextDataContract))]
    public class WorkflowSubmitDataContract : WorkflowInstanceDataContract, IWorkflowSubmitDataContract
    {        
        /// <summary>
        /// Constructeur
        /// </summary>
        public WorkflowSubmitDataContract()
        {
        }

        /// <summary>
        /// Constructeur
        /// </summary>
        /// <param name="workflowInstanceDataContract"></param>
        public WorkflowSubmitDataContract(WorkflowInstanceDataContract workflowInstanceDataContract) : base(workflowInstanceDataContract)
        {
        }

        /// <summary>
        /// Constructeur
        /// </summary>
        /// <param name="workflowIdentifier"></param>
        public WorkflowSubmitDataContract(WorkflowIdentifier workflowIdentifier) : base(workflowIdentifier)
        {
        }

        /// <summary>
        /// Nom du manager à appeler lors de la requête
        /// </summary>
        [DataMember]
        public string RequestName { get; set; }

        /// <summary>
        /// Version des données
        /// </summary>
        [DataMember]
        public StashVersion Version { get; set; }

        /// <summary>
        /// Données à stasher
        /// </summary>
        [DataMember]
        public object Data { get; set; }

        /// <summary>
        /// This explicit interface member forwards to the inherited InstanceId, so reads and writes
        /// through IWorkflowSubmitDataContract and through the class always use the same value.
        /// </summary>
        Guid IWorkflowSubmitDataContract.InstanceId { get => base.InstanceId; set => base.InstanceId = value; }
    }
}
