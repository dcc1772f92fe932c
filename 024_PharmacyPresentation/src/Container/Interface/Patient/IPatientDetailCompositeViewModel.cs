using Infrastructure.DataContract.Enum;
using Infrastructure.WPF.ViewModelService;
using Infrastructure.WPF.ViewModelService.DirtyFlag;
using Infrastructure.WPF.ViewModelService.Event;
using Infrastructure.WPF.ViewModelService.Validation;
using Infrastructure.Workflow.Client.Interface.Patient;
using Pharmacy.DataContract.Agenda;
using Pharmacy.DataContract.DIS;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.TorsaTro.Enum;
using Pharmacy.Presentation.Container.Event.Argument;
using System;
using System.Collections.Generic;

namespace Pharmacy.Presentation.Container.Interface.Patient
{
    /// <summary>
    /// Root of the patient detail screen; it coordinates the child tabs, the workflows, DIS
    /// synchronisation and the patient header.
    /// </summary>
    public interface IPatientDetailCompositeViewModel : IViewModel, IEventSourceIdentifier, IDirtyFlagAware, IValidationErrorAware, IValidationNotyfierAware
    {
        /// <summary>
        /// Each pair identifies one child view model.
        /// </summary>
        IList<Tuple<string, string>>                    ViewModelChildsKeyIdentifiers           ();
        /// <summary>
        /// Consult and create workflows are exposed separately because the screen serves both an
        /// existing patient and a new one.
        /// </summary>
        IConsultPatientWorkflowProxy            ConsultPatientWorkflowProxy             { get; }
        ICreatePatientWorkflowProxy             CreatePatientWorkflowProxy              { get; }

        /// <summary>
        /// Demographic changes are reported here so the composite can pass them on to dependent
        /// tabs such as clinical information.
        /// </summary>
        void                                    GenderChanged                           (PersonGender gender);
        void                                    BirthDateChanged                        (DateTime? birthDate);
        void                                    PersonTypeChanged                       (PersonType personType);
        /// <summary>
        /// Passes search input on while a new patient is being entered.
        /// </summary>
        void                                    SearchFieldChanged                      (PatientSearchParametersDataContract patientSearchParameters);
        void                                    ShowMessageBox                          (MessageBoxArgument messageBoxArgument);
        void                                    AddDisPatientEvent                      ();
        /// <summary>
        /// Starts DIS comparison; isDisDifferenceVisible decides whether the differences are shown.
        /// </summary>
        void                                    DisStartSynchronize                     (bool isDisDifferenceVisible, DisProfileDataContract disProfile, bool showSecondaryPhnInformation);
        /// <summary>
        /// Starts TorsaTro enrollment with the data that the enrollment type requires.
        /// </summary>
        void                                    OnAddTorsaTroPatient                 (TorsaTroEnrollmentType enrollmentType, DateTime? birthDate, string email);
        void                                    GetCurrentPatientEventRaised            (out PatientDataContract patientArgument);
        /// <summary>
        /// Returns the patient as assembled by the composite.
        /// </summary>
        PatientDataContract                     GetCurrentPatient                       ();
        PatientCardDataContract[]               GetCurrentPatientCardCollection         ();
        /// <summary>
        /// With preAuthorizedRefillStatusOnly set, only the pre-authorized refill status is
        /// refreshed instead of the whole header.
        /// </summary>
        void                                    RefreshPatientHeader                    (bool preAuthorizedRefillStatusOnly = false);


        /// <summary>
        /// Ouvre la fenêtre de numérisation
        /// </summary>
        void                                    ShowScannedImagesWindow                 ();

        #region PatientIncident

        /// <summary>
        /// Crée ou met à jour un incident de patient et retourne l'identifiant unique du résultat.
        /// </summary>
        /// <param name="patientIncident"></param>
        /// <returns>Retourne un Guid<returns>
        Guid                                    CreateOrUpdatePatientIncident           (PatientIncidentDataContract patientIncident);
        
        /// <summary>
        /// Removes the given incident.
        /// </summary>
        void                                    DeletePatientIncident                   (PatientIncidentDataContract patientIncident);
        
        /// <summary>
        /// Ajoute ou met à jour les incidents de patient en mémoire.
        /// </summary>
        /// <param name="patientIncidents"></param>
        void                                    UpdatePatientIncidentsInStash           (PatientIncidentDataContract[] patientIncidents);
        #endregion PatientIncident

        #region PatientTaskItem

        /// <summary>
        /// Crée ou met à jour un tâche associée à un patient et retourne l'identifiant unique du résultat.
        /// </summary>
        /// <param name="data"></param>
        /// <returns>Retourne un Guid<returns>
        Guid                                    CreateOrUpdatePatientTaskItem           (TaskItemDataContract data, bool isTabSelected = true);

        #endregion PatientTaskItem
        /// <summary>
        /// Appointment operations run from the composite, not from a child tab.
        /// </summary>
        void CreateAppointment();
        void DeleteAppointment(AppointmentSummaryDataContract appointment);
        /// <summary>
        /// Tells whether an add action is allowed in the current state.
        /// </summary>
        bool CanAdd();
    }
}
