/*
 * Carries the professional services and prescription services to use when printing patient file
 * notes.
 */
using System.Collections.Generic;
using Pharmacy.DataContract.Prescription;
using Pharmacy.DataContract.ProfessionalService;

namespace Pharmacy.Presentation.Model
{
    public class PrintPatientFileNotesAdditionalData
    {
        public List<ProfessionalServiceDataContract> ProfessionalServices { get; set; }
        public List<PrescriptionServiceDataContract> PrescriptionServices { get; set; }
    }
}
