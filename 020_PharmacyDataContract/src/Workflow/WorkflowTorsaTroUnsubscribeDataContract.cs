using Infrastructure.DataContract;
using Pharmacy.DataContract.TorsaTro;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Workflow
{
    /// <summary>
    /// Contexte de la demande de désactivation OboPharma
    /// </summary>
    [DataContract]
    public class WorkflowTorsaTroUnsubscribeDataContract
    {
        /// <summary>
        /// Demande de désactivation OboPharma
        /// </summary>
        [DataMember]
        public TorsaTroNewRequestUnsubscribeDataContract Request { get; set; }
    }
}
