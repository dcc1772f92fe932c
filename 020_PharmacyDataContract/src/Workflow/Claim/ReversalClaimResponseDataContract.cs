using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Workflow.Claim
{
    /// <summary>
    /// Result of a reversal request.
    /// </summary>
    [DataContract]
    public class ReversalClaimResponseDataContract
    {
        /// <summary>
        /// Indicate that ReversalAccepted attribute is false and reversal has been cancelled
        /// </summary>
        [DataMember]
        public bool IsReversalRefusedAndCancelled { get; set; }
    }
}
