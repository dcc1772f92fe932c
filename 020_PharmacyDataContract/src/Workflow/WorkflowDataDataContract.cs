using Infrastructure.DataContract.Workflow;
using Pharmacy.DataContract.Common;
using Pharmacy.DataContract.Message.Workflow;
using System;
using System.Collections.Concurrent;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Workflow
{
    /// <summary>
    /// Représente le format d'échange contenant les données des services de stash
    /// </summary>
    [DataContract, KnownType(typeof(DirtyFlagCollectionDataContract)), KnownType(typeof(Patient.PatientDataContract)), KnownType(typeof(Prescription.PrescriptionServiceDataContract)), KnownType(typeof(ProfessionalService.ProfessionalServiceDataContract)), KnownType(typeof(Guid)), KnownType(typeof(WorkflowNoteCompositeParameter)), KnownType(typeof(Prescription.TransferDataContract)), KnownType(typeof(WorkflowTransferPrescriptionContextDataContract)), KnownType(typeof(ConcurrentDictionary<Guid, ClaimGroupItem>)), KnownType(typeof(ClaimGroupItem))]
    public class WorkflowDataDataContract : WorkflowInstanceDataContract
    {
        /// <summary>
        /// Nom du manager à appeler lors de la requête
        /// </summary>
        [DataMember]
        public string RequestName { get; set; }

        /// <summary>
        /// Indique si les données de cette requête doivent être ignores lors du versionning des données. Voir WorkflowStashManager pour 
        /// le versionning des données.
        /// </summary>
        [DataMember]
        public bool VersionDataSkipped { get; set; }

        /// <summary>
        /// Données à stasher
        /// </summary>
        [DataMember]
        public object Data { get; set; }
    }
}
