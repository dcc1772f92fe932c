using Infrastructure.DataContract;
using Infrastructure.DataContract.Message;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Workflow
{
    /// <summary>
    ///  Context pour l'ungroup un patient
    /// </summary>
    [DataContract]
    public class WorkflowStartUnmergePatientContextDataContract : BaseRequest
    {
        /// <summary>
        /// Identifiant du patient à ungroup
        /// </summary>
        [DataMember]
        public DataContractBase Patient { set; get; }
    }
}
