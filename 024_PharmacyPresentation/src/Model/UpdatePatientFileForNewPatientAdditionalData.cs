/*
 * Carries the patient name, an optional patient id and a link Guid used when updating a patient
 * file for a new patient.
 */
using System;

namespace Pharmacy.Presentation.Model
{
    public class UpdatePatientFileForNewPatientAdditionalData
    {
        public string PatientName { get; set; }
        public Guid? PatientUniqueId { get; set; }
        public Guid PatientLinkGuid { get; set; }
    }
}
