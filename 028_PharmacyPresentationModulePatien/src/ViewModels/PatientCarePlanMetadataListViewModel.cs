using System;
using System.ComponentModel;
using Pharmacy.Presentation.Container;
using Pharmacy.Presentation.Helpers;
using Pharmacy.Presentation.Module.Patient.Controllers.Interfaces;
using Pharmacy.Presentation.Module.Patient.Interface;
using Pharmacy.Presentation.ViewModelService.Converter;

namespace Pharmacy.Presentation.Module.Patient.ViewModels
{
    /// <summary>
    /// Metadata entries of the active patient that can be inserted in a care plan note: the
    /// patient's age and the care plan templates.
    /// </summary>
    [TypeConverter(typeof(ViewModelConverter<PatientCarePlanMetadataListViewModel, IPatientCarePlanMetadataListViewModel>))]
    public class PatientCarePlanMetadataListViewModel : ContainerViewModel, IPatientCarePlanMetadataListViewModel
    {
        #region Fields

        private readonly Lazy<IPatientCarePlanNoteController> _patientCarePlanNoteController;

        #endregion

        #region Construction

        public PatientCarePlanMetadataListViewModel(Func<IPatientCarePlanNoteController> patientCarePlanNoteControllerFactory)
            : base(typeof(PatientCarePlanMetadataListViewModel).Name)
        {
            _patientCarePlanNoteController = new Lazy<IPatientCarePlanNoteController>(patientCarePlanNoteControllerFactory);
            MetadataItems = new ObservableConcurrentCollection<IPatientCarePlanMetadataItemViewModel>();
        }

        #endregion

        #region Properties

        private IPatientCarePlanNoteController PatientCarePlanNoteController => _patientCarePlanNoteController.Value;

        public ObservableConcurrentCollection<IPatientCarePlanMetadataItemViewModel> MetadataItems { get; private set; }

        #endregion

        #region Methods

        /// <summary>
        /// Reloads the entries: the age of the active patient when the birth date is known, then
        /// the care plan templates as they arrive.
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
            PatientCarePlanNoteController.ReadAllCarePlanTemplates(templates =>
            {
                foreach (var template in templates)
                {
                    MetadataItems.Add(new PatientCarePlanMetadataItemTemplateViewModel(template));
                }

                Loading = false;
            });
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
