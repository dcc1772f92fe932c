using Infrastructure.DataContract.Message;
using Infrastructure.DataContract.Workflow;
using Pharmacy.DataContract.DIS;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Workflow
{

    /// <summary>
    ///  Context pour la synchronisation d'une prescription
    /// </summary>
    public class WorkflowStartSynchronizePrescriptionContextDataContract : BaseRequest
    {
        /// <summary>
        /// Différence entre la prescription et le patient reçu du DIS
        /// </summary>
        [DataMember]
        public WorkflowBaseRequest<DisSynchronizePrescriptionDataContract> PrescriptionDifferences { set; get; }
    }
}
