/*
 * Request to adjust a preparation, carrying the Rx number together with the prescription service
 * before and after the change so the receiver can compare the two.
 */
using System.Runtime.Serialization;
using Pharmacy.DataContract.Prescription.Enum;
using Pharmacy.DataContract.ProfessionalService;

namespace Pharmacy.DataContract.Prescription
{
    [DataContract]
    public class PreparationAdjustmentRequestDataContract
    {
        [DataMember]
        public RxNumber RxNumber { get; set; }

        [DataMember]
        public PrescriptionServiceDataContract OldPrescription { get; set; }

        [DataMember]
        public PrescriptionServiceDataContract NewPrescription { get; set; }
    }
}
