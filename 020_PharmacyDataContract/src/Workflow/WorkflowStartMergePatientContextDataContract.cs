using Infrastructure.DataContract;
using Infrastructure.DataContract.Message;
using Pharmacy.DataContract.Patient;
using System.Linq;

namespace Pharmacy.DataContract.Workflow
{
    /// <summary>
    /// Context use to start the patient merge workflow
    /// </summary>
    [System.Runtime.Serialization.DataContractAttribute]
    public class WorkflowStartMergePatientContextDataContract : BaseRequest
    {
        /// <summary>
        /// Source patient that will be merge to the patient destination and will be remove from the database
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute]
        public DataContractBase PatientSource { get; set; }
        /// <summary>
        /// Destination patient that will receive all the merge data and be saved to the database
        /// </summary>
        [System.Runtime.Serialization.DataMemberAttribute]
        public DataContractBase PatientDestination { get; set; }
    }
}
