/*
 * Loads the display texts of a prescription's care plan notes through the patient controller and
 * exposes them as an observable collection. Loading is asynchronous: LoadCarePlanNotes sets the
 * Loading flag and starts the request, and the callback clears the flag, marks the data as loaded
 * and replaces the collection.
 */
using Pharmacy.Presentation.Container;
using Pharmacy.Presentation.Container.Interface.Prescription;
using Pharmacy.Presentation.Controller;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Linq.Expressions;
using Pharmacy.Presentation.Helpers;
using Pharmacy.DataContract.Patient;
using Pharmacy.Presentation.ViewModelService.Converter;

namespace Pharmacy.Presentation.ViewModel
{
    [TypeConverter(typeof(ViewModelConverter<CarePlanNoteLinksViewModel, ICarePlanNoteLinksViewModel>))]
    public class CarePlanNoteLinksViewModel : ContainerViewModel, ICarePlanNoteLinksViewModel
    {
        private ObservableConcurrentCollection<string> _carePlanNotes;
        private readonly Lazy<IPatientController> _patientControllerFactory;
        private bool _isLoaded;

        public CarePlanNoteLinksViewModel(Func<IPatientController> patientControllerFactory)
            : base(typeof (CarePlanNoteLinksViewModel).Name)
        {
            // The controller is created only when the first load asks for it.
            _patientControllerFactory = new Lazy<IPatientController>(patientControllerFactory);

        }

        public ObservableConcurrentCollection<string> CarePlanNotes
        {
            get { return _carePlanNotes; }
            private set
            {
                _carePlanNotes = value;
                RaisePropertyChanged(() => CarePlanNotes);
            }
        }

        public void LoadCarePlanNotes(Guid prescriptionUniqueId)
        {
            // While a load is running, and after one has finished, further calls return at once,
            // so only the first prescription id passed in is ever loaded.
            if (_isLoaded || Loading) return;
            Loading = true;
            PatientController.GetPrescriptionCarePlanNoteLinks(prescriptionUniqueId, OnLoadCarePlanNotes);
        }

        private void OnLoadCarePlanNotes(IEnumerable<CarePlanNoteDataContract> carePlanNotes)
        {
            Loading = false;
            _isLoaded = true;
            // A new collection replaces the old one, so the setter raises the change for bindings;
            // each note contributes only its DisplayText.
            CarePlanNotes = new ObservableConcurrentCollection<string>(carePlanNotes.Select(cpn=>cpn.DisplayText));
        }


        protected IPatientController PatientController
        {
            get { return _patientControllerFactory.Value; }
        }
    }
}
