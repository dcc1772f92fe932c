/*
 * Contract for the demographic tab of the patient detail composite. It persists a single
 * PatientDataContract and receives that patient with a header-visibility flag. After that it takes
 * further pushes for person type, TorsaTro required fields, DIS differences, the DIS profile and
 * the patient picture.
 */
using Infrastructure.DataContract.DIS;
using Infrastructure.DataContract.Enum;
using Infrastructure.WPF.ViewModelService;
using Infrastructure.WPF.ViewModelService.DirtyFlag;
using Infrastructure.WPF.ViewModelService.Event;
using Infrastructure.WPF.ViewModelService.Validation;
using Pharmacy.DataContract.DIS;
using Pharmacy.DataContract.File;
using Pharmacy.DataContract.TorsaTro.Enum;
using Pharmacy.Presentation.ViewModel;
using Pharmacy.Presentation.ViewModelService.Persistence;
using System;
using System.Collections.Generic;
using System.IO;

namespace Pharmacy.Presentation.Container.Interface.Patient
{
    /// <summary>
    /// PatientDataContract is fully qualified because the Pharmacy.DataContract.Patient namespace
    /// is not imported in this file.
    /// </summary>
    public interface IPatientDetailDemographicViewModel: IContainerViewModel, IPersistenceService<Pharmacy.DataContract.Patient.PatientDataContract>, IPatientDetailCompositeChildViewModel
    {
        void SetCurrentPatient(Pharmacy.DataContract.Patient.PatientDataContract patient, bool headerVisibility);

        /// <summary>
        /// Focus la fenêtre directement au champ fieldname
        /// </summary>
        /// <param name="fieldName">Le nom du champs a sélectionné</param>
        void                                SetFocusOn                                  (String fieldName);

        /// <summary>
        /// Affiche une fenêtre pour déplacer, redimamensionner et sauvegarder l'image du patient
        /// </summary>
        void                                DoAssignPatientPicture                      ();
        /// <summary>
        /// The person type is pushed here separately from SetCurrentPatient; the composite declares
        /// a matching PersonTypeChanged.
        /// </summary>
        void                                SetPersonType                               (PersonType type);
        /// <summary>
        /// Makes the fields that the TorsaTro enrollment type needs into required fields.
        /// </summary>
        void                                RefreshTorsaTroRequiredFields            (TorsaTroEnrollmentType enrollmentType, DateTime? birthDate, string email);
        /// <summary>
        /// Differences arrive as PatientCompare items, the same type that
        /// IPatientDetailDifferenceItemViewModel shows as InformationToDisplay.
        /// </summary>
        void                                RefreshSynchronizeDisPatient                (List<PatientCompare> patientDifferences);
        void                                RefreshPatientHeader                        ();
        /// <summary>
        /// Picture changes come through three members: a stored file's Guid with its thumbnail
        /// Stream, a new FileInfoDataContract, or removal with no argument.
        /// </summary>
        void                                OnPatientImageUpdated                       (Guid fileGuid, Stream thumbnailData);
        void                                SetNewPatientImage                          (FileInfoDataContract file);
        void                                RemovePatientImage                          ();
        void UpdateContactBinding();
        void RefreshCommand();
        /// <summary>
        /// Same signature as the DIS profile refresh on the clinical-information interfaces, so one
        /// profile can be handed to each tab.
        /// </summary>
        void                                RefreshDisProfile                           (DisProfileDataContract disProfileDataContract);
    }
}
