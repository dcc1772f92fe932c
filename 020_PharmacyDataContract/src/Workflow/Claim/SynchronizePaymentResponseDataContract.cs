/*
 * Serializable response carrying a single flag saying whether a reversal was accepted.
 */
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Workflow.Claim
{
    [DataContract]
    public class SynchronizePaymentResponseDataContract
    {
        [DataMember]
        public bool ReversalAccepted { get; set; }
    }
}
