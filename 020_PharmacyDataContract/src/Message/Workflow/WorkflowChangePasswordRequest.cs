/*
 * Request contract that carries a new password as a string, with its identity fields inherited
 * from the base contract.
 */
using System.Runtime.Serialization;
using Infrastructure.DataContract;

namespace Pharmacy.DataContract.Message.Workflow
{
    [DataContract]
    public class WorkflowChangePasswordRequest : DataContractBase
    {
        [DataMember]
        public string NewPassword { get; set; }
    }
}
