/*
 * Holds a patient's identity verification record as settable properties. The date and verifying
 * user id are nullable and may stay empty. A separate flag tracks whether the verification editor
 * is open.
 */
using System;
using Pharmacy.DataContract.Patient.Enum;

namespace Pharmacy.Presentation.Module.Patient.Interface
{
    public interface IPatientIdentityVerificationViewModel
    {
        PatientIdentityVerificationStatus IdentityVerificationStatus { get; set; }
        DateTime? IdentityVerificationDate { get; set; }
        Guid? IdentityVerificationUserUniqueId { get; set; }
        string IdentityVerificationUserFullName { get; set; }
        PatientIdentityVerificationMethod IdentityVerificationMethod { get; set; }
        string IdentityVerificationComment { get; set; }
        bool PatientIdentityVerificationEditorIsOpened { get; set; }
    }
}
