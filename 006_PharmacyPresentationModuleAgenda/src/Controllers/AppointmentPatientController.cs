/*
 * Forwards patient requests to a patient service client: recent care plan notes, the full profile,
 * vaccination booster status updates and patient searches. A new client is made through the
 * injected factory on every call. Only the full profile read builds its own request object. The
 * other methods pass their argument straight to the client and return its result unchanged.
 */
using System;

using System.Collections.Generic;
using Pharmacy.DataContract.Patient;
using Pharmacy.DataContract.Search;
using Pharmacy.Presentation.Module.Agenda.Controllers.Interfaces;
using Pharmacy.Presentation.Module.Agenda.ViewModels.Interfaces;
using Infrastructure.DataContract.Search;
using Infrastructure.Proxy;

namespace Pharmacy.Presentation.Module.Agenda.Controllers
{
    public class AppointmentPatientController : IAppointmentPatientController
    {
        /// <summary>
        /// Called once per method call, so no client instance is kept between calls.
        /// </summary>
        private readonly Func<IPatientServiceSimpleClient> _patientClientFactory;

        public AppointmentPatientController(Func<IPatientServiceSimpleClient> patientClientFactory)
        {
            _patientClientFactory = patientClientFactory;
        }

        public IEnumerable<CarePlanNoteDataContract> GetPatientLastestCarePlanNotes(Guid patientUniqueId)
        {
            return _patientClientFactory().GetPatientLastestCarePlanNotes(patientUniqueId);
        }

        public PatientDataContract GetPatientFullProfile(Guid patientUniqueId)
        {
            var client = _patientClientFactory();
            var request = new PatientGetFullProfileRequest();
            request.UniqueId = patientUniqueId;
            // The flags are combined with bitwise OR, so one request asks for both the demographic
            // and the vaccination sections.
            request.SectionToLoad = LoadProfileSection.Demographic |
                                    LoadProfileSection.Vaccinations;

            var patient = client.GetFullProfile(request);

            return patient;
        }

        public void UpdateVaccinationBoosterStatus(VaccinationBoosterDataContract vaccinationBooster)
        {
            _patientClientFactory().UpdateBoosterStatus(vaccinationBooster);
        }

        public AggregateSearchResultDataContract<PatientSearchResultDataContract> SearchPatient(PatientSearchParametersDataContract searchParams)
        {
            return _patientClientFactory().SearchPatient(searchParams);
        }
    }
}
