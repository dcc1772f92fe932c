/*
 * Workflow message carrying a cancellation reason id and a free-text comment; unlike the
 * cancel-reason contract, the reason is a non-nullable Guid and the comment is a plain string.
 */
using Infrastructure.DataContract.Workflow;
using System;
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Prescription
{
    [DataContract]
    public class CancelReasonWorkflowMessage : WorkflowMessage
    {
        #region Properties
        [DataMember]
        public Guid Reason
        {
            get; set;
        }

        [DataMember]
        public string Comment
        {
            get; set;
        }
        #endregion Properties
        #region Constructor
        #endregion Constructor
    }
}
