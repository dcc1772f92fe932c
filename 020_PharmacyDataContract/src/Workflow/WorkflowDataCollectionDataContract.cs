using Infrastructure.DataContract.Workflow;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Workflow
{
    /// <summary>
    /// Représente un DataContract pour encapsuler une collection de WorkflowData
    /// </summary>
    [DataContract]
    public class WorkflowDataCollectionDataContract : WorkflowInstanceDataContract
    {
        /// <summary>
        /// Liste des items à stasher
        /// </summary>
        [DataMember]
        public WorkflowDataDataContract[] Items { get; set; }

        /// <summary>
        /// Version des données du workflow
        /// </summary>
        [DataMember]
        public StashVersion Version { get; set; }
    }
}
