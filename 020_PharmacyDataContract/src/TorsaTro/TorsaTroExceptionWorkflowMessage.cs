using System.Runtime.Serialization;
using Infrastructure.Common.Exception;
using Infrastructure.DataContract.Workflow;
using Pharmacy.DataContract.TorsaTro.Enum;

namespace Pharmacy.DataContract.TorsaTro
{
    [DataContract]
    public class TorsaTroExceptionWorkflowMessage : WorkflowMessage
    {
        /// <summary>
        /// Carries the failure that the TorsaTro workflow has to handle, in place of a normal
        /// request payload.
        /// </summary>
        [DataMember]
        public TorsaTroJalsavanException Exception { get; set; }
    }
}
