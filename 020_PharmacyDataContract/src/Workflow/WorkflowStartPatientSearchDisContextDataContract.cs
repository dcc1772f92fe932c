using Infrastructure.DataContract.Message;
using Infrastructure.DataContract.Workflow;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Workflow
{
    /// <summary>
    ///  Context pour la recherche des patients sur le DIS selon différent critères de recherche
    /// </summary>
    public class WorkflowStartPatientSearchDisContextDataContract : BaseRequest
    {
        /// <summary>
        /// Critère de recherche
        /// </summary>
        [DataMember] public WorkflowBaseRequest<WorkflowPatientSearchDataContract> SearchCriteriaRequest { set; get; }
    }
}
