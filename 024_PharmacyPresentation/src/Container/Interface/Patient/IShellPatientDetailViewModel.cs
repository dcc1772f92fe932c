/*
 * Contract for the shell's patient detail panel, identified by a non-nullable patient unique id,
 * with separate refreshes for the whole patient, the picture and the pre-authorized refills.
 */
using System;
using Infrastructure.Interface;
using Pharmacy.DataContract.Patient;

namespace Pharmacy.Presentation.Container.Interface.Patient
{
    public interface IShellPatientDetailViewModel
    {
        Guid PatientUniqueId { get; }
        void RefreshPatient(PatientDataContract patient);
        void ClearPatient();
        void RefreshPatientPicture(PatientDataContract patient);
        void RefreshPatientPreAuthorizedRefills(PatientDataContract patient);
    }
}
