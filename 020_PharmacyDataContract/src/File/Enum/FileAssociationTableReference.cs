/*
 * Short-backed kinds of record a file can attach to, numbered 0 to 13. Prescription is the
 * default, so an unset reference reads as a prescription.
 */
using System;

namespace Pharmacy.DataContract.File.Enum
{
    public enum FileAssociationTableReference : short
    {
        Prescription = 0,
        Patient = 1,
        PatientScanImage = 2,
        PrescriptionService = 3,
        Consent = 4,
        ClinicalService = 5,
        LabTestResult = 6,
        CarePlanNote = 7,
        TaskItem = 8,
        TaskItemScanImage = 9,
        PrescriptionRenewal = 10,
        Presentation_RxDataEntry_AttachedImages = 11,
        Ssr = 12,
        CommunicationMailMessage = 13
    }
}
