/*
 * Serializable set of three long ids that name the prescription, its Rx and the service to delete.
 */
using System.Runtime.Serialization;

namespace Pharmacy.DataContract.Prescription
{
    [DataContract]
    public class PrescriptionServiceToDeleteDataContract
    {
        [DataMember]
        public long PrescriptionId { get; set; }

        [DataMember]
        public long PrescriptionRxId { get; set; }

        [DataMember]
        public long PrescriptionServiceId { get; set; }
    }
}
