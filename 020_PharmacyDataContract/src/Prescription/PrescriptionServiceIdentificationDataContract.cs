/*
 * Identifies a prescription service by pairing its Rx number with its transaction number for
 * serialization.
 */
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Prescription
{
    [DataContract]
    public class PrescriptionServiceIdentificationDataContract
    {
        [DataMember]
        public RxNumber RxNumber { get; set; }

        [DataMember]
        public TxNumber TxNumber { get; set; }
    }
}
