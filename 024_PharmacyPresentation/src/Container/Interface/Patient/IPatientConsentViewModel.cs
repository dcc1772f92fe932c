/*
 * Contract for the consent tab of the patient detail composite. Its data arrives in pieces: the
 * patient through SetPatientConsentData, then the DIS profile, the consents, the TorsaTro
 * synchronisation data and the DIS secondary data through separate Refresh calls. The TorsaTro and
 * pharmacy-link enrollment flows each have their own save and cancel members.
 */
using Infrastructure.WPF.ViewModelService;
using Infrastructure.WPF.ViewModelService.DirtyFlag;
using Infrastructure.WPF.ViewModelService.Event;
using Infrastructure.WPF.ViewModelService.Validation;
using Pharmacy.DataContract.DIS;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.TorsaTro;
using Pharmacy.DataContract.TorsaTro.Enum;
using Pharmacy.Presentation.ViewModelService.Persistence;
using System;

namespace Pharmacy.Presentation.Container.Interface.Patient
{
    /// <summary>
    /// Consent tab; it persists both the patient and the TorsaTro synchronisation data through
    /// two persistence services.
    /// </summary>
    public interface IPatientConsentViewModel: IContainerViewModel, IPatientDetailCompositeChildViewModel, IPersistenceService<PatientDataContract>, IPersistenceService<TorsaTroSynchronizationDataContract>
    {
        void                SetPatientConsentData              (PatientDataContract patient);
        void                RefreshDisPatient               (DisProfileDataContract disProfile);
        void                RefreshPatientConsents             (PatientConsentDataContract[] patientConsents);
        void                RefreshTorsaTroSynchronization  (TorsaTroSynchronizationDataContract torsaTroSynchronizationData);
        void                RefreshDisPatientSecondary         (DisPatientSecondaryInfoDataContract disPatientSecondaryData);
        void                RefreshAddConsent                  ();
        /// <summary>
        /// Returns the current patient through an out parameter, like the composite member of the
        /// same name; GetCurrentBinding returns the same type as a normal return value.
        /// </summary>
        void                GetCurrentPatientEventRaised        (out PatientDataContract patientArgument);

        void                DoTorsaTroEnrollmentCancel      ();

        /// <summary>
        /// The TorsaTro enrollment type decides which of birth date and email are needed.
        /// </summary>
        void                DoTorsaTroEnrollmentSave        (TorsaTroEnrollmentType enrollmentType, DateTime? birthDate, string email);

        void                DoPharmacyLinkEnrollmentCancel     ();

        /// <summary>
        /// Pharmacy-link save takes a whole PatientPharmacyLinkDataContract, while TorsaTro save
        /// takes separate enrollment type, birth date and email values.
        /// </summary>
        void                DoPharmacyLinkEnrollmentSave       (PatientPharmacyLinkDataContract patientPharmacyLink);

        /// <summary>
        /// Takes only the other patient's Guid and answers whether that patient is already a
        /// caregiver of the current patient.
        /// </summary>
        bool                IsPatientAlreadyCaregiverToCurrentPatient  (Guid patientUniqueId);

        PatientDataContract GetCurrentBinding();
    }
}
