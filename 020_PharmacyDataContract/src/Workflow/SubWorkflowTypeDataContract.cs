using System.Runtime.Serialization;
using Infrastructure.DataContract;
using Infrastructure.DataContract.Workflow;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.Patient.Enum;
using Pharmacy.DataContract.Properties;
using Pharmacy.DataContract.Transaction.Enum;

namespace Pharmacy.DataContract.Workflow
{
    /// <summary>
    /// The Workflow parent to store
    /// </summary>
    [DataContract]
    public class SubWorkflowTypeDataContract : DataContractBase
    {
        /// <summary>
        /// The SubWorkflowType
        /// </summary>
        [DataMember]
        public WorkflowType SubWorkflowType { get; set; }

        /// <summary>
        /// The TransactionType
        /// </summary>
        [DataMember]
        public TransactionCategory TransactionCategory { get; set; }
    }
}
