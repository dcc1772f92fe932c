/*
 * Serializable request pairing a prescription service with one prescription service claim
 * transaction. Both members are marked DataMember, so both travel through the data contract
 * serializer.
 */
using System.Runtime.Serialization;
using Pharmacy.DataContract.Claim;
using Pharmacy.DataContract.Prescription;

namespace Pharmacy.DataContract.Workflow.Claim
{
    [DataContract]
    public class SynchronizePaymentRequestDataContract
    {
        [DataMember]
        public PrescriptionServiceDataContract PrescriptionService { get; set; }
        [DataMember]
        public PrescriptionServiceClaimTransactionDataContract PrescriptionServiceClaimTransaction { get; set; }
    }
}
