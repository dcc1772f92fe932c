/*
 * Holds a patient's documents for a documents tab and fills the list through a callback from the
 * patient detail controller. LoadPatientDocuments clears the list, sets IsLoading and passes a
 * callback to the controller. The callback rebuilds the list as item view models, newest first,
 * and then clears IsLoading. A request counter shared by the load call and its callback lets only
 * the latest request update the list, so results from earlier loads are dropped.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using Pharmacy.DataContract.Patient;
using Pharmacy.Presentation.Container;
using Pharmacy.Presentation.Container.Interface.Patient;
using Pharmacy.Presentation.Module.Patient.Controllers.Interfaces;
using Pharmacy.Presentation.ViewModelService.Converter;

namespace Pharmacy.Presentation.Module.Patient.ViewModels
{
    [TypeConverter(typeof(ViewModelConverter<PatientDocumentsViewModel, IPatientDocumentsViewModel>))]
    public class PatientDocumentsViewModel : ContainerViewModel, IPatientDocumentsViewModel
    {
        private readonly Lazy<IPatientDetailCompositeController> _patientControllerFactory;

        private IPatientDetailCompositeController PatientController => _patientControllerFactory.Value;

        public PatientDocumentsViewModel(Func<IPatientDetailCompositeController> patientDetailCompositeControllerFactory) : base(typeof(PatientDocumentsViewModel).Name)
        {
            // The controller is created from the factory on first use of PatientController, not at
            // construction.
            _patientControllerFactory = new Lazy<IPatientDetailCompositeController>(patientDetailCompositeControllerFactory);
        }

        private bool _isDocumentsTabVisible;
        public bool IsDocumentsTabVisible
        {
            get => _isDocumentsTabVisible;
            set
            {
                _isDocumentsTabVisible = value;
                RaisePropertyChanged(() => IsDocumentsTabVisible);
            }
        }

        private bool _isLoading;
        public bool IsLoading
        {
            get => _isLoading;
            set
            {
                _isLoading = value;
                RaisePropertyChanged(() => IsLoading);
            }
        }

        private ObservableCollection<PatientDocumentItemViewModel> _documents;
        public ObservableCollection<PatientDocumentItemViewModel> Documents
        {
            get => _documents;
            set
            {
                _documents = value;
                RaisePropertyChanged(() => Documents);
            }
        }

        public void LoadPatientDocuments(Guid patientUniqueId)
        {
            Documents = null;
            IsLoading = true;

            // Each call takes a new id. If another load starts before this callback runs, the ids
            // no longer match and this result is ignored. For example, loading patient A and then
            // patient B leaves B's documents even if A's answer arrives last.
            var requestId = ++_loadRequestId;
            PatientController.ReadAllDocumentsForPatient(patientUniqueId, patientDocuments =>
            {
                if (requestId == _loadRequestId)
                {
                    LoadPatientDocumentsCallback(patientDocuments);
                }
            });
        }

        /// <summary>
        /// Only incremented by LoadPatientDocuments; each callback compares its captured id against
        /// this value.
        /// </summary>
        private int _loadRequestId;

        private void LoadPatientDocumentsCallback(List<PatientDocumentDataContract> patientDocuments)
        {
            // A null result leaves Documents null, as the load already cleared it, but still ends
            // the loading state.
            if (patientDocuments != null)
            {
                // OrderByDescending on CreationDate puts the most recent document first.
                Documents = new ObservableCollection<PatientDocumentItemViewModel>(
                    patientDocuments.OrderByDescending(pd => pd.CreationDate).Select(pd => new PatientDocumentItemViewModel(pd)));
            }

            IsLoading = false;
        }
    }
}
