/*
 * One entry of an add-prescription request: the prescription service, its product information, and
 * the pharmacist and prescriber, both typed as HealthProfessionalDataContract.
 * TorsaTroAddPrescriptionEmarDataContract sends a list of these.
 */
using Infrastructure.DataContract.CDM;
using Pharmacy.DataContract.Prescription;
using System.Runtime.Serialization;


namespace Pharmacy.DataContract.TorsaTro
{
    [DataContract]
    public class TorsaTroPrescriptionEmarDataContract
    {
        [DataMember]
        public PrescriptionServiceDataContract Prescription { get; set; }

        [DataMember]
        public TorsaTroProductInformationsDataContract ProductInformations { get; set; }

        [DataMember]
        public HealthProfessionalDataContract Pharmacist { get; set; }

        [DataMember]
        public HealthProfessionalDataContract Prescriber { get; set; }
    }
}
