/*
 * Plain holder with public fields and no serialization attributes, grouping a health professional,
 * their clinics, the selected clinic and their prescription services.
 */
using Infrastructure.DataContract.CDM;
using Infrastructure.DataContract.Prescription;
using System.Collections.Generic;

namespace Pharmacy.DataContract.Prescription
{
    public class HealthProfessionalPrescriptions
    {
        public HealthProfessionalDataContract HealthProfessionnal;
        public List<PrescriberClinicInfo> Clinics;
        public PrescriberClinicInfo SelectedClinic;
        public PrescriptionServicesDataContract PrescriptionServices;
    }
}
