using System;
using System.Collections.Generic;
using System.ComponentModel;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.Prescription;
using Pharmacy.DataContract.ProfessionalService;
using Pharmacy.Presentation.Container;
using Pharmacy.Presentation.DataHandler;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.Module.Patient.Controllers.Interfaces;
using Pharmacy.Presentation.Module.Patient.Interface;
using Pharmacy.Presentation.ViewModelService.Converter;

namespace Pharmacy.Presentation.Module.Patient.ViewModels
{
    /// <summary>
    /// Metadata entries of the active patient that can be inserted in a care plan note: the
    /// patient's age, clinical information, lab results, prescriptions, clinical services and
    /// the care plan templates.
    /// </summary>
    [TypeConverter(typeof(ViewModelConverter<PatientCarePlanMetadataListViewModel, IPatientCarePlanMetadataListViewModel>))]
    public class PatientCarePlanMetadataListViewModel : ContainerViewModel, IPatientCarePlanMetadataListViewModel
    {
        #region Fields

        private readonly Lazy<IPatientCarePlanNoteController> _patientCarePlanNoteController;
        private readonly Lazy<ICdmDataHandler> _cdmDataHandler;
        private int _pendingReads;

        #endregion

        #region Construction

        public PatientCarePlanMetadataListViewModel(Func<IPatientCarePlanNoteController> patientCarePlanNoteControllerFactory, Func<ICdmDataHandler> cdmDataHandlerFactory)
            : base(typeof(PatientCarePlanMetadataListViewModel).Name)
        {
            _patientCarePlanNoteController = new Lazy<IPatientCarePlanNoteController>(patientCarePlanNoteControllerFactory);
            _cdmDataHandler = new Lazy<ICdmDataHandler>(cdmDataHandlerFactory);
            MetadataItems = new ObservableConcurrentCollection<IPatientCarePlanMetadataItemViewModel>();
        }

        #endregion

        #region Properties

        private IPatientCarePlanNoteController PatientCarePlanNoteController => _patientCarePlanNoteController.Value;

        private ICdmDataHandler CdmDataHandler => _cdmDataHandler.Value;

        public ObservableConcurrentCollection<IPatientCarePlanMetadataItemViewModel> MetadataItems { get; private set; }

        #endregion

        #region Methods

        /// <summary>
        /// Reloads the entries: the age of the active patient when the birth date is known, its
        /// clinical problems, medical conditions and vaccinations, then its lab results,
        /// prescriptions, clinical services and the care plan templates as they arrive.
        /// </summary>
        public void RefreshView()
        {
            MetadataItems.Clear();

            var activePatient = ViewModelFactory.ApplicationContext.ActivePatient;
            if (activePatient?.BirthDate != null)
            {
                MetadataItems.Add(new PatientCarePlanMetadataItemPatientAgeViewModel(activePatient));
            }

            Loading = true;
            _pendingReads = 1;
            if (activePatient != null)
            {
                AddItems(activePatient.ClinicalInformation?.ClinicalProblemCollection, clinicalProblem => new PatientCarePlanMetadataItemClinicalProblemsViewModel(clinicalProblem, CdmDataHandler));
                AddItems(activePatient.ClinicalInformation?.MedicalConditionCollection, medicalCondition => new PatientCarePlanMetadataItemMedicalConditionViewModel(medicalCondition, CdmDataHandler));
                AddItems(activePatient.Vaccinations, vaccination => new PatientCarePlanMetadataItemVaccinationViewModel(vaccination));

                _pendingReads += 3;
                PatientCarePlanNoteController.GetPatientLabResults(new GetPatientLabResultsDataContract { PatientUniqueId = activePatient.UniqueId },
                    labResults => AddReadItems(labResults, labResult => new PatientCarePlanMetadataItemLabTestViewModel(labResult)));
                PatientCarePlanNoteController.GetSummaryPrescriptionServices(new GetLastPrescriptionServiceBasicSummaryListDataContract { PatientUniqueId = activePatient.UniqueId },
                    prescriptionServices => AddReadItems(prescriptionServices, prescriptionService => new PatientCarePlanMetadataItemPrescriptionServiceSummaryViewModel(prescriptionService, CdmDataHandler)));
                PatientCarePlanNoteController.GetProfessionalServices(new GetProfessionalServicesDataContract { PatientUniqueId = activePatient.UniqueId },
                    professionalServices => AddReadItems(professionalServices, professionalService => new PatientCarePlanMetadataItemClinicalServiceViewModel(professionalService)));
            }

            PatientCarePlanNoteController.ReadAllCarePlanTemplates(templates => AddReadItems(templates, template => new PatientCarePlanMetadataItemTemplateViewModel(template)));
        }

        private void AddItems<TValue>(IEnumerable<TValue> values, Func<TValue, IPatientCarePlanMetadataItemViewModel> createItem)
        {
            if (values == null)
            {
                return;
            }

            foreach (var value in values)
            {
                MetadataItems.Add(createItem(value));
            }
        }

        /// <summary>
        /// Adds the entries of one controller read; the list stops loading once every read has answered.
        /// </summary>
        private void AddReadItems<TValue>(IEnumerable<TValue> values, Func<TValue, IPatientCarePlanMetadataItemViewModel> createItem)
        {
            AddItems(values, createItem);
            Loading = --_pendingReads > 0;
        }

        public void UnselectAll()
        {
            foreach (var metadataItem in MetadataItems)
            {
                metadataItem.IsSelected = false;
            }
        }

        /// <summary>
        /// Drops the entries of the previous note; RefreshView loads them again.
        /// </summary>
        public void ResetMetadataList()
        {
            UnselectAll();
            MetadataItems.Clear();
        }

        #endregion
    }
}
