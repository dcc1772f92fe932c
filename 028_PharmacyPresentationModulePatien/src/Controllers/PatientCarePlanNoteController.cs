/*
 * Serves the patient care plan screens by forwarding requests to five service clients, each
 * supplied by its own injected factory. Reads that deliver results through a callback pass an
 * argument, a private or public worker method and the callback to one entry of a static queue list
 * shared by all instances. Care plan name search goes through a shared search controller instead.
 * Writes, deletes and a few reads call a client directly and return its answer. A client is
 * obtained by invoking its factory at the moment each call is made.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Infrastructure.DataContract.CDM;
using Pharmacy.DataContract.Agenda;
using Pharmacy.DataContract.File;
using Pharmacy.DataContract.LabTest;
using Pharmacy.DataContract.Prescription;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.ProfessionalService;
using Pharmacy.Common;
using Pharmacy.Presentation.Controller;
using Pharmacy.Presentation.Module.Patient.Controllers.Interfaces;
using Infrastructure.DataContract.Common;
using Infrastructure.Proxy;
using MedicalConditionDataContract = Infrastructure.DataContract.CDM.MedicalConditionDataContract;

namespace Pharmacy.Presentation.Module.Patient.Controllers
{
    public class PatientCarePlanNoteController : IPatientCarePlanNoteController
    {
        #region Properties

        /// <summary>
        /// Each callback-based method uses a fixed index into this list, and that index matches the
        /// position of its own name here, from 0 for GetPatientCarePlanNotes to 10 for
        /// PatientHasCarePlansAsync. Adding or moving a name means keeping those indexes aligned.
        /// </summary>
        private static readonly List<QueueableController> QueueableControllers = QueueableController.InitList("PatientCarePlanNoteController.GetPatientCarePlanNotes",
                                                                                          "PatientCarePlanNoteController.GetPatientCarePlanNotesForAlert",
                                                                                          "PatientCarePlanNoteController.GetPatientLabResults",
                                                                                          "PatientCarePlanNoteController.GetProfessionalServices",
                                                                                          "PatientCarePlanNoteController.GetPatientLastestCarePlanNotes",
                                                                                          "PatientCarePlanNoteController.GetAllDetailedCarePlans",
                                                                                          "PatientCarePlanNoteController.ReadAllCarePlanTemplates",
                                                                                          "PatientCarePlanNoteController.GetSummaryPrescriptionServices",
                                                                                          "PatientCarePlanNoteController.GetCarePlanNoteAttachedImages",
                                                                                          "PatientCarePlanNoteController.ReadListAttachedImages",
                                                                                          "PatientCarePlanNoteController.PatientHasCarePlansAsync"
                                                                                          );
        /// <summary>
        /// This list has a single entry, at index 0, which only SearchExistingCarePlanNames uses.
        /// </summary>
        private static readonly List<SearchController> SearchControllers = SearchController.InitList(1);
        private readonly Func<IPharmacyCdmServiceSimpleClient> _pharmacyCdmClientFactory;
        private readonly Func<IPatientServiceSimpleClient> _patientClientFactory;
        private readonly Func<IPrescriptionServiceSimpleClient> _prescriptionClientFactory;
        private readonly Func<IProfessionalServiceSimpleClient> _professionalServiceClientFactory;
        private readonly Func<IAppointmentServiceSimpleClient> _appointmentServiceClientFactory;
        #endregion

        #region Constructors

        /// <summary>
        /// Each factory is stored and not called here, so no service client is obtained until an
        /// operation runs.
        /// </summary>
        public PatientCarePlanNoteController(Func<IPharmacyCdmServiceSimpleClient> pharmacyCdmClientFactory, 
                                                            Func<IPatientServiceSimpleClient> patientClientFactory,
                                                            Func<IPrescriptionServiceSimpleClient> prescriptionClientFactory,
                                                            Func<IProfessionalServiceSimpleClient> professionalServiceClientFactory,
                                                            Func<IAppointmentServiceSimpleClient> appointmentServiceClientFactory)
        {
            _pharmacyCdmClientFactory = pharmacyCdmClientFactory;
            _patientClientFactory = patientClientFactory;
            _prescriptionClientFactory = prescriptionClientFactory;
            _professionalServiceClientFactory = professionalServiceClientFactory;
            _appointmentServiceClientFactory = appointmentServiceClientFactory;
        }
        #endregion
    
        # region IPatientCarePlanNoteController Members

        public void GetPatientCarePlanNotes(GetPatientCarePlanNotesDataContract getPatientCarePlanNotesDataContract, Action<IEnumerable<CarePlanNoteDataContract>> callback)
        {
            QueueableControllers[0].Enqueue(getPatientCarePlanNotesDataContract, GetPatientCarePlanNotes, callback);
        }

        /// <summary>
        /// This method has its own queue entry at index 1. It runs the same worker,
        /// GetPatientLastestCarePlanNotes, that index 4 uses.
        /// </summary>
        public void GetPatientCarePlanNotesForAlert(Guid patientUniqueId, Action<IEnumerable<CarePlanNoteDataContract>> callback)
        {
            QueueableControllers[1].Enqueue(patientUniqueId, GetPatientLastestCarePlanNotes, callback);
        }

        public IEnumerable<MedicalConditionDataContract> ReadListOfMedicalConditions(GuidListDataContract uniqueIds)
        {
            return _pharmacyCdmClientFactory().ReadListOfMedicalConditions(uniqueIds);
        }

        /// <summary>
        /// This method is public, so callers can use it directly, and the queued overload above
        /// also uses it as its worker.
        /// </summary>
        public IEnumerable<CarePlanNoteDataContract> GetPatientCarePlanNotes(GetPatientCarePlanNotesDataContract dataContract)
        {
            return _patientClientFactory().GetPatientCarePlanNotes(dataContract);
        }

        /// <summary>
        /// The direct flag is passed unchanged to the search controller, and this class gives it no
        /// other meaning.
        /// </summary>
        public void SearchExistingCarePlanNames(string searchCriteria, Action<List<CarePlanDataContract>> callback, bool direct)
        {
            SearchControllers[0].Search(searchCriteria, SearchExistingCarePlanNames, callback, direct);
        }

        /// <summary>
        /// This worker turns the plain names the service returns into CarePlanDataContract objects
        /// for the callback.
        /// </summary>
        private List<CarePlanDataContract> SearchExistingCarePlanNames(string searchCriteria)
        {
            var names = _patientClientFactory().SearchExistingCarePlanNames(searchCriteria);
            
            // A null answer from the service becomes an empty list, so the callback never receives
            // null from this path.
            if (names == null)
            {
                return new List<CarePlanDataContract>();
            }

            // Only Name is set on each item. For example, the names "A" and "B" become two
            // contracts named "A" and "B".
            return names.Select(cp => new CarePlanDataContract { Name = cp }).ToList();
        }

        public void SavePatientCarePlans(SavePatientCarePlansRequestDataContract request)
        {
           _patientClientFactory().SavePatientCarePlans(request);
        }

        /// <summary>
        /// This method uses queue index 2, and the private overload below does the service call.
        /// </summary>
        public void GetPatientLabResults(GetPatientLabResultsDataContract dataContract, Action<IEnumerable<LabResultDataContract>> callback)
        {
            QueueableControllers[2].Enqueue(dataContract, GetPatientLabResults, callback);
        }

        private IEnumerable<LabResultDataContract> GetPatientLabResults(GetPatientLabResultsDataContract dataContract)
        {
            return _patientClientFactory().GetPatientLabResults(dataContract);
        }

        public void GetProfessionalServices(GetProfessionalServicesDataContract dataContract, Action<ProfessionalServicesDataContract> callback)
        {
            QueueableControllers[3].Enqueue(dataContract, GetProfessionalServices, callback);
        }

        private ProfessionalServicesDataContract GetProfessionalServices(GetProfessionalServicesDataContract dataContract)
        {
            return _professionalServiceClientFactory().GetProfessionalServices(dataContract);
        }

        /// <summary>
        /// This method uses queue index 4, with the public synchronous overload below as its
        /// worker.
        /// </summary>
        public void GetPatientLastestCarePlanNotes(Guid patientUniqueId, Action<IEnumerable<CarePlanNoteDataContract>> callback)
        {
            QueueableControllers[4].Enqueue(patientUniqueId, GetPatientLastestCarePlanNotes, callback);
        }
            
        public IEnumerable<CarePlanNoteDataContract> GetPatientLastestCarePlanNotes(Guid patientUniqueId)
        {
            return _patientClientFactory().GetPatientLastestCarePlanNotes(patientUniqueId);
        }

        public void GetAllDetailedCarePlans(Guid patientUniqueId, Action<Tuple<IEnumerable<CarePlanNoteDataContract>, IEnumerable<CarePlanDataContract>>> callback)
        {
            QueueableControllers[5].Enqueue(patientUniqueId, GetAllDetailedCarePlans, callback);
        }

        /// <summary>
        /// This method makes two service calls in sequence, and each one invokes the patient client
        /// factory separately.
        /// </summary>
        private Tuple<IEnumerable<CarePlanNoteDataContract>, IEnumerable<CarePlanDataContract>> GetAllDetailedCarePlans(Guid patientUniqueId)
        {
            // These are the latest care plan notes, not the full note history.
            IEnumerable<CarePlanNoteDataContract> carePlanNotes = _patientClientFactory().GetPatientLastestCarePlanNotes(patientUniqueId);
            IEnumerable<CarePlanDataContract> carePlans = _patientClientFactory().ReadAllCarePlanForPatient(patientUniqueId);

            // The notes go in Item1 and the patient's care plans go in Item2, which is the order
            // the callback's Tuple type expects.
            return new Tuple<IEnumerable<CarePlanNoteDataContract>, IEnumerable<CarePlanDataContract>>(carePlanNotes, carePlans);
        }

        /// <summary>
        /// Only the appointment's UniqueId is sent to the appointment service. A null appointment
        /// throws before any service call is made.
        /// </summary>
        public void DeleteAppointment(AppointmentSummaryDataContract appointment)
        {
            _appointmentServiceClientFactory().DeleteAppointment(appointment.UniqueId);
        }

        #endregion

        #region Carer plan template

        /// <summary>
        /// As with the other ignored arguments, the bool only fits the queue's one-argument shape,
        /// and the public overload passes false.
        /// </summary>
        private IEnumerable<CarePlanTemplateDataContract> ReadAllCarePlanTemplates(bool unusedParam)
        {
            return _patientClientFactory().ReadAllCarePlanTemplates();
        }

        public void ReadAllCarePlanTemplates(Action<IEnumerable<CarePlanTemplateDataContract>> callback)
        {
            QueueableControllers[6].Enqueue(false, ReadAllCarePlanTemplates, callback);
        }

        public Guid CreateCarePlanTemplate(CarePlanTemplateDataContract carePlanTemplate)
        {
            return _patientClientFactory().CreateCarePlanTemplate(carePlanTemplate);
        }

        public Guid UpdateCarePlanTemplate(CarePlanTemplateDataContract carePlanTemplate)
        {
            return _patientClientFactory().UpdateCarePlanTemplate(carePlanTemplate);
        }

        public void DeleteCarePlanTemplate(CarePlanTemplateDataContract carePlanTemplate)
        {
            _patientClientFactory().DeleteCarePlanTemplate(carePlanTemplate);
        }

        #endregion

        #region Summary prescription

        /// <summary>
        /// This method uses queue index 7. Its worker calls the prescription service, not the
        /// patient service.
        /// </summary>
        public void GetSummaryPrescriptionServices(GetLastPrescriptionServiceBasicSummaryListDataContract dataContract, Action<PrescriptionServiceSummaryDataContract[]> callback)
        {
            QueueableControllers[7].Enqueue(dataContract, GetSummaryPrescriptionServices, callback);
        }

        /// <summary>
        /// The last prescription service summaries come back as an array, which goes to the
        /// callback as is.
        /// </summary>
        private PrescriptionServiceSummaryDataContract[] GetSummaryPrescriptionServices(GetLastPrescriptionServiceBasicSummaryListDataContract dataContract)
        {
            return _prescriptionClientFactory().GetLastPrescriptionServiceSummaryList(dataContract);
        }

        #endregion

        #region Image

        public void AttachCarePlanNoteImages(CarePlanNoteAttachedImagesDataContract images)
        {
            _patientClientFactory().AttachCarePlanNoteImages(images);
        }

        public void DetachCarePlanNoteImages(CarePlanNoteAttachedImagesDataContract images)
        {
            _patientClientFactory().DetachCarePlanNoteImages(images);
        }

        public void GetCarePlanNoteAttachedImages(Guid carePlanNoteUniqueId, Action<FileInfoDataContract[]> callback)
        {
            QueueableControllers[8].Enqueue(carePlanNoteUniqueId, GetCarePlanNoteAttachedImages, callback);
        }

        /// <summary>
        /// The service's result is copied into an array because the callback takes
        /// FileInfoDataContract[].
        /// </summary>
        private FileInfoDataContract[] GetCarePlanNoteAttachedImages(Guid carePlanNoteUniqueId)
        {
            return _patientClientFactory().GetCarePlanNoteAttachedImages(carePlanNoteUniqueId).ToArray();
        }

        public void ReadListAttachedImages(IEnumerable<Guid> fileInfoUniqueIds, Action<FileInfoDataContract[]> callback)
        {
            QueueableControllers[9].Enqueue(fileInfoUniqueIds, ReadListAttachedImages, callback);
        }

        /// <summary>
        /// The ids are read into an array only when this worker runs, so a lazy sequence is
        /// evaluated at that point rather than when it is enqueued. This lookup goes through the
        /// prescription client, while attaching images goes through the patient client.
        /// </summary>
        private FileInfoDataContract[] ReadListAttachedImages(IEnumerable<Guid> fileInfoUniqueIds)
        {
            return _prescriptionClientFactory().ReadListAttachedImages(fileInfoUniqueIds.ToArray());
        }


        /// <summary>
        /// This method uses queue index 10, and the boolean answer from the patient service is what
        /// the callback receives.
        /// </summary>
        public void PatientHasCarePlansAsync(Guid patientUniqueId, Action<bool> callback)
        {
            QueueableControllers[10].Enqueue(patientUniqueId, PatientHasCarePlans, callback);
        }

        private bool PatientHasCarePlans(Guid patientUniqueId)
        {
            return _patientClientFactory().PatientHasCarePlans(patientUniqueId);
        }
        #endregion
    }
}
